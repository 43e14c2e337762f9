/*
 * Read-only Entity Framework Core queries over virtual machines: the full list, a detailed lookup
 * by id, and existence checks by id or by name.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.SelfService.Portal.Core.API.Context;
using Microsoft.SelfService.Portal.Core.API.Interfaces;
using Microsoft.SelfService.Portal.Core.API.Models;


namespace Microsoft.SelfService.Portal.Core.API.Repository
{
    public class VirtualMachineRepository : IVirtualMachineInterface
    {
        private readonly DataContext _context;

        public VirtualMachineRepository(DataContext context)
        {
            _context = context;
        }

        public ICollection<VirtualMachineModel> GetVirtualMachines()
        {
            // No Include is used here, so the listed machines come back without their Domain
            // loaded.
            return _context.VirtualMachines.ToList();
        }

        public VirtualMachineModel GetVirtualMachineById(Guid Id)
        {
            // Eager-loads the machine's Domain and that domain's EnvironmentDomains junction rows,
            // but not the Environment entities they point to. Returns null for an unknown id.
            return _context.VirtualMachines.Where(v => v.Id == Id).Include(d => d.Domain).ThenInclude(e => e.EnvironmentDomains).FirstOrDefault();
        }

        public bool CheckVirtualMachineById(Guid Id)
        {
            return _context.VirtualMachines.Any(v => v.Id == Id);
        }

        public bool CheckVirtualMachineByName(string Name)
        {
            return _context.VirtualMachines.Any(v => v.Name == Name);
        }
    }
}
