/*
 * Describes a named virtual machine in one domain, keyed by DomainID, together with the
 * DeploymentModel rows that refer to it.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace Microsoft.SelfService.Portal.Core.API.Models;

public class VirtualMachineModel : BaseModel
{
    [Column(Order = 1)]
    public Guid DomainID { get; set; }

    [Column(Order = 2)]
    public string? Name { get; set; }

    // Navigation property
    public DomainModel? Domain { get; set; }
    public ICollection<DeploymentModel>? Deployments { get; set; }
}
