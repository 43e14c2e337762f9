/*
 * Detailed deployment group view with nested template details and its deployments. Each
 * GetDeploymentDetailsDto item has its own DeploymentGroup property, so the two types can nest
 * inside each other.
 */
using Microsoft.SelfService.Portal.Core.API.Dto.Deployment.Get;
using Microsoft.SelfService.Portal.Core.API.Dto.Template.Get;
using Microsoft.SelfService.Portal.Core.API.Models;

namespace Microsoft.SelfService.Portal.Core.API.Dto.DeploymentGroup.Get
{
    public class GetDeploymentGroupDetailsDto : BaseDto
    {
        public string? Status { get; set; }

        public GetTemplateDetailsDto? Template { get; set; }

        public ICollection<GetDeploymentDetailsDto>? Deployments { get; set; }
    }
}
