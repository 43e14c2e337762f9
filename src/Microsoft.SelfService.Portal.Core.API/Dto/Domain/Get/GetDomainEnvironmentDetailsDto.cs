/*
 * One entry in a domain's environment list, holding only the linked environment's details.
 */
using Microsoft.SelfService.Portal.Core.API.Dto.Environment.Get;

namespace Microsoft.SelfService.Portal.Core.API.Dto.Domain.Get
{
    public class GetDomainEnvironmentDetailsDto
    {
        public GetEnvironmentDetailsDto? Environment { get; set; }

    }
}
