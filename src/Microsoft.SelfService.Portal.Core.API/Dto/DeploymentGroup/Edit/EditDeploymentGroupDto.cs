/*
 * Input for editing a deployment group; it is mapped only one way, onto DeploymentGroupModel.
 */
using Microsoft.SelfService.Portal.Core.API.Dto.Deployment.Edit;

namespace Microsoft.SelfService.Portal.Core.API.Dto.DeploymentGroup.Edit
{
    public class EditDeploymentGroupDto
    {
        [Column(Order = 1)]
        public Guid TemplateId { get; set; }

        [Column(Order = 2)]
        public string? Status { get; set; }
    }
}
