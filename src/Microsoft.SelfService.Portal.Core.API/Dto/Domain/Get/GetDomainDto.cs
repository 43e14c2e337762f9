/*
 * Summary domain view with Id and names; used as the nested Domain of GetVirtualMachineDetailsDto.
 */
namespace Microsoft.SelfService.Portal.Core.API.Dto.Domain.Get
{
    public class GetDomainDto : BaseDto
    {

        [Column(Order = 1)]
        public string? FQDN { get; set; }

        [Column(Order = 2)]
        public string? NetBIOS { get; set; }

        [Column(Order = 3)]
        public string? Name { get; set; }


    }
}
