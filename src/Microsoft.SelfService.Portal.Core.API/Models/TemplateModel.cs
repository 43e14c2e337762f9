/*
 * Describes a template by its name, cloud flag, version, description and JSON data held as text;
 * it is placed in a TemplateCategoryModel and linked to options through TemplateOptionModel rows.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Microsoft.SelfService.Portal.Core.API.Models;

public class TemplateModel : BaseModel
{
    #region Properties

    [Column(Order = 1)]
    public string Name { get; set; }

    /// <summary>
    /// Validation matches the bool's string form, True or False.
    /// </summary>
    [Column(Order = 2)]
    [RegularExpression(@"True|False")]
    public bool CloudTemplate { get; set; }

    [Column(Order = 3)]
    public string? Version { get; set; }

    [Column(Order = 4)]
    public string? Description { get; set; }

    [Column(Order = 5)]
    public string? JSONData { get; set; }

    // Navigation property
    public TemplateCategoryModel? TemplateCategory { get; set; }
    public ICollection<DeploymentGroupModel>? DeploymentGroups { get; set; }
    public ICollection<TemplateOptionModel>? TemplateOptions { get; set; }

    #endregion Properties
}
