/*
 * Input for editing a deployment, with the same fields as AddDeploymentDto under Column order
 * attributes; AutoMapper maps it both ways with DeploymentModel.
 */
using Microsoft.SelfService.Portal.Core.API.Models;

namespace Microsoft.SelfService.Portal.Core.API.Dto.Deployment.Edit
{
    public class EditDeploymentDto
    {
        [Column(Order = 1)]
        public string? Status { get; set; }

        [Column(Order = 2)]
        public string? jsonData { get; set; }

        [Column(Order = 1)]
        public Guid VirtualMachineId { get; set; }

        [Column(Order = 1)]
        public Guid DeploymentGroupId { get; set; }
    }
}
