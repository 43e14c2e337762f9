/*
 * Groups OptionModel rows under a named category that refers to its parent only by the text in
 * ParentCategoryName, with no key or navigation to it.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace Microsoft.SelfService.Portal.Core.API.Models;

public class OptionCategoryModel : BaseModel
{
    [Column(Order = 1)]
    public string? Name { get; set; }

    [Column(Order = 2)]
    public string? ParentCategoryName { get; set; }

    [Column(Order = 3)]
    public int showOrder { get; set; }

    // Navigation property
    public ICollection<OptionModel>? Options { get; set; }
}
