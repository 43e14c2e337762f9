/*
 * Carries the two ids that link one environment to one domain.
 */
namespace Microsoft.SelfService.Portal.Core.API.Dto
{
    public class AddEnvironmentDomainDto
    {
        public Guid EnvironmentId { get; set; }

        public Guid DomainId { get; set; }

    }
}
