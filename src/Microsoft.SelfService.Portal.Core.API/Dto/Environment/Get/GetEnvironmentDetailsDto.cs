/*
 * Detailed environment view: name plus audit fields, with no navigation collections.
 */
using Microsoft.SelfService.Portal.Core.API.Dto.Domain.Get;

namespace Microsoft.SelfService.Portal.Core.API.Dto.Environment.Get
{
    public class GetEnvironmentDetailsDto : BaseDetailsDto
    {
        [Column(Order = 1)]
        public string? Name { get; set; }


    }
}
