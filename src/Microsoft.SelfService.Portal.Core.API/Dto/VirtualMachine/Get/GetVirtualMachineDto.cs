/*
 * Summary virtual machine view with Id and name.
 */
namespace Microsoft.SelfService.Portal.Core.API.Dto.VirtualMachine.Get
{
    public class GetVirtualMachineDto : BaseDto
    {
        [Column(Order = 1)]
        public string? Name { get; set; }
    }
}
