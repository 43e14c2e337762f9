/*
 * Input for creating a deployment group from a template id and an initial status.
 */
using Microsoft.SelfService.Portal.Core.API.Dto.Deployment.Edit;

namespace Microsoft.SelfService.Portal.Core.API.Dto.DeploymentGroup.Add
{
    public class AddDeploymentGroupDto
    {
        public Guid TemplateId { get; set; }

        public string? Status { get; set; }


    }
}
