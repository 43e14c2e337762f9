/*
 * Summary deployment group view that declares its own Id instead of inheriting BaseDto, so that Id
 * carries no Column order.
 */
using Microsoft.SelfService.Portal.Core.API.Dto.Deployment.Edit;
using Microsoft.SelfService.Portal.Core.API.Models;

namespace Microsoft.SelfService.Portal.Core.API.Dto.DeploymentGroup.Get
{
    public class GetDeploymentGroupDto
    {
        public Guid Id { get; set; }
        public string? Status { get; set; }
    }
}
