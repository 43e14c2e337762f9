/*
 * One entry in an environment's domain list, holding the linked domain's details plus audit
 * fields.
 */
using Microsoft.SelfService.Portal.Core.API.Dto.Domain.Get;

namespace Microsoft.SelfService.Portal.Core.API.Dto.Environment.Get
{
    public class GetEnvironmentDomainDetailsDto : BaseDetailsDto
    {
        [Column(Order = 1)]
        public GetDomainDetailsDto? Domain { get; set; }

    }
}
