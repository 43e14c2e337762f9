/*
 * Describes one option whose name, type and value are all held as text; it belongs to an
 * OptionCategoryModel and is linked to templates through TemplateOptionModel rows.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace Microsoft.SelfService.Portal.Core.API.Models;

public class OptionModel : BaseModel
{
    [Column(Order = 1)]
    public string? Name { get; set; }

    [Column(Order = 2)]
    public string? OptionType { get; set; }

    [Column(Order = 3)]
    public string? OptionValue { get; set; }

    // Navigation property
    public OptionCategoryModel? OptionCategory { get; set; }
    public ICollection<TemplateOptionModel>? TemplateOptions { get; set; }
}
