/*
 * Input for creating a deployment: the ids of its group and virtual machine, a status string and a
 * raw JSON payload.
 */
using Microsoft.SelfService.Portal.Core.API.Models;

namespace Microsoft.SelfService.Portal.Core.API.Dto.Deployment.Add
{
    public class AddDeploymentDto
    {
        public Guid DeploymentGroupId { get; set; }

        public Guid VirtualMachineId { get; set; }

        public string? Status { get; set; }

        public string? JsonData { get; set; }


    }
}
