/*
 * Read-only contract to list VirtualMachineModel records, fetch one by Guid, and check existence
 * by Guid or by name.
 */
using Microsoft.SelfService.Portal.Core.API.Models;

namespace Microsoft.SelfService.Portal.Core.API.Interfaces
{
    public interface IVirtualMachineInterface
    {
        public ICollection<VirtualMachineModel> GetVirtualMachines();
        public VirtualMachineModel GetVirtualMachineById(Guid Id);
        public bool CheckVirtualMachineById(Guid Id);
        public bool CheckVirtualMachineByName(string Name);
    }
}
