/*
 * Environment view that also lists linked domains; it is mapped only from EnvironmentModel and
 * never back.
 */
namespace Microsoft.SelfService.Portal.Core.API.Dto.Environment.Get
{
    public class GetEnvironmentDomainDto : BaseDetailsDto
    {
        [Column(Order = 1)]
        public string? Name { get; set; }
        [Column(Order = 2)]
        public ICollection<GetEnvironmentDomainDetailsDto>? EnvironmentDomains { get; set; }

    }
}
