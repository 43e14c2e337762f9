/*
 * Detailed deployment view: status, JSON and audit fields, plus nested virtual machine and
 * deployment group details that AutoMapper fills through the maps registered for those types.
 */
using Microsoft.SelfService.Portal.Core.API.Dto.DeploymentGroup.Get;
using Microsoft.SelfService.Portal.Core.API.Dto.VirtualMachine.Get;

namespace Microsoft.SelfService.Portal.Core.API.Dto.Deployment.Get
{
    public class GetDeploymentDetailsDto : BaseDetailsDto
    {
        public string? Status { get; set; }

        public string? JSONData { get; set; }

        public GetVirtualMachineDetailsDto? VirtualMachine { get; set; }

        public GetDeploymentGroupDetailsDto? DeploymentGroup { get; set; }
    }
}
