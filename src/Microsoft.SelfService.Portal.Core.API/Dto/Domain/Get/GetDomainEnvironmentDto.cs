/*
 * Domain view that also lists linked environments. Each entry comes from an
 * EnvironmentDomainsModel, and the nested environment has no back-collection, so nesting stops
 * there.
 */
using Microsoft.SelfService.Portal.Core.API.Dto.Environment.Get;

namespace Microsoft.SelfService.Portal.Core.API.Dto.Domain.Get
{
    public class GetDomainEnvironmentDto : BaseDetailsDto
    {

        [Column(Order = 1)]
        public string? Name { get; set; }

        [Column(Order = 2)]
        public string? FQDN { get; set; }

        [Column(Order = 3)]
        public string? NetBIOS { get; set; }

        [Column(Order = 4)]
        public ICollection<GetDomainEnvironmentDetailsDto>? EnvironmentDomains { get; set; }

    }
}
