/*
 * Detailed virtual machine view with name, audit fields and its domain as a summary DTO, which the
 * DomainModel to GetDomainDto map fills.
 */
using Microsoft.SelfService.Portal.Core.API.Dto.Domain.Get;

namespace Microsoft.SelfService.Portal.Core.API.Dto.VirtualMachine.Get
{
    public class GetVirtualMachineDetailsDto : BaseDetailsDto
    {
        [Column(Order = 1)]
        public string? Name { get; set; }

        #region Navigations
        public GetDomainDto? Domain { get; set; }
        #endregion
    }
}
