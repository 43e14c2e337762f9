/*
 * Links one template to one option and stores in Value the setting that option takes for that
 * template, so one option can differ per template.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace Microsoft.SelfService.Portal.Core.API.Models;

public class TemplateOptionModel : BaseJunctionModel
{
    #region Properties

    [Column(Order = 0)]
    public Guid TemplateId { get; set; }

    // Navigation property
    public TemplateModel? Template { get; set; }

    [Column(Order = 1)]
    public Guid OptionId { get; set; }

    // Navigation property
    public OptionModel? Option { get; set; }

    [Column(Order = 2)]
    public string? Value { get; set; }

    #endregion Properties
}
