/*
 * Records a job as one deployment paired with one runbook, each held both by its Guid and by a
 * navigation property.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace Microsoft.SelfService.Portal.Core.API.Models;

public class JobModel : BaseModel
{
    [Column(Order = 1)]
    public Guid DeploymentId { get; set; }

    [Column(Order = 2)]
    public Guid RunbookId { get; set; }

    // Navigation property
    public DeploymentModel? Deployment { get; set; }
    public RunbookModel? Runbook { get; set; }
}
