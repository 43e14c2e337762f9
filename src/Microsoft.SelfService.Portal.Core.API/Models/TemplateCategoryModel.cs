/*
 * Groups templates under a service, found by ServiceId, and names a parent category only by the
 * text in ParentCategoryName, with no key or navigation to it.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace Microsoft.SelfService.Portal.Core.API.Models;

public class TemplateCategoryModel : BaseModel
{
    [Column(Order = 1)]
    public Guid ServiceId { get; set; }

    [Column(Order = 2)]
    public string? Name { get; set; }

    [Column(Order = 3)]
    public string? ParentCategoryName { get; set; }

    [Column(Order = 4)]
    public int showOrder { get; set; }

    // Navigation property
    public ServiceModel? Service { get; set; }
    public ICollection<TemplateModel>? Templates { get; set; }
}
