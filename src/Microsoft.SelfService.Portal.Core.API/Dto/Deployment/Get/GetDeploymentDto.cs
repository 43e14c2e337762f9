/*
 * Summary deployment view with only Id and status.
 */
namespace Microsoft.SelfService.Portal.Core.API.Dto.Deployment.Get
{
    public class GetDeploymentDto : BaseDto
    {
        public string? Status { get; set; }
    }
}
