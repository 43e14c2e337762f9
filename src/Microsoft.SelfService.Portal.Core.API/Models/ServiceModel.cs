/*
 * Describes a named service with a description, under which TemplateCategoryModel rows are grouped
 * through their ServiceId.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace Microsoft.SelfService.Portal.Core.API.Models;

public class ServiceModel : BaseModel
{
    [Column(Order = 1)]
    public string? Name { get; set; }

    [Column(Order = 2)]
    public string? Description { get; set; }

    // Navigation property
    public ICollection<TemplateCategoryModel>? TemplateCategories { get; set; }
}
