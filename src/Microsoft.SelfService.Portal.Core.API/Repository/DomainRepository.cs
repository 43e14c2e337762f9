/*
 * Entity Framework Core data access for domains and for their links to environments through
 * EnvironmentDomainsModel rows. Reads run against the injected DataContext at once, and lookups by
 * id return null when nothing matches. Each write queues one Add, Update or Remove and then calls
 * SaveChanges, which commits it and reports whether any row was written.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.SelfService.Portal.Core.API.Context;
using Microsoft.SelfService.Portal.Core.API.Interfaces;
using Microsoft.SelfService.Portal.Core.API.Models;


namespace Microsoft.SelfService.Portal.Core.API.Repository
{
    public class DomainRepository : IDomainInterface
    {
        private readonly DataContext _context;

        public DomainRepository(DataContext context)
        {
            _context = context;
        }

        public ICollection<DomainModel> GetDomains()
        {
            return _context.Domains.ToList();
        }

        public DomainModel GetDomainById(Guid Id)
        {
            return _context.Domains.Where(d => d.Id == Id).FirstOrDefault();            
        }

        public bool AddDomainById(DomainModel domain)
        {
            _context.Add(domain);
            return SaveChanges();
        }

        /// <summary>
        /// Remove attaches an untracked entity by its key, so an instance carrying the right Id is
        /// enough to delete the row.
        /// </summary>
        public bool DeleteDomainById(DomainModel domain)
        {
            _context.Remove(domain);
            return SaveChanges();
        }

        public bool EditDomainById(DomainModel domain)
        {
            _context.Update(domain);
            return SaveChanges();
        }

        /// <summary>
        /// Eager-loads each junction row and the Environment behind it, so callers can list the
        /// environments linked to this domain.
        /// </summary>
        public DomainModel GetDomainByIdInEnvironments(Guid Id)
        {
            return _context.Domains.Include(ed => ed.EnvironmentDomains).ThenInclude(e => e.Environment).Where(d => d.Id == Id).FirstOrDefault();
        }

        public DomainModel GetVirtualMachinesByDomainId(Guid Id)
        {
            return _context.Domains.Where(d => d.Id == Id).Include(vm => vm.VirtualMachines).FirstOrDefault();
        }

        /// <summary>
        /// Linking and unlinking only add or remove a junction row; the domain and environment rows
        /// themselves are left as they are.
        /// </summary>
        public bool LinkDomainByIdToEnvironment(EnvironmentDomainsModel environmentDomain)
        { 
            _context.Add(environmentDomain);
            return SaveChanges();
        }

        public bool UnlinkDomainByIdFromEnvironment(EnvironmentDomainsModel environmentDomain)
        {
            _context.Remove(environmentDomain);
            return SaveChanges();
        }

        public bool CheckDomainById(Guid Id)
        {
            return _context.Domains.Any(d => d.Id == Id);
        }

        public bool CheckDomainByName(string Name)
        {
            return _context.Domains.Any(p => p.Name == Name);
        }

        /// <summary>
        /// changes counts every row EF wrote, for example 1 for a single add, so false means the
        /// save wrote nothing.
        /// </summary>
        public bool SaveChanges()
        {
            var changes = _context.SaveChanges();
            return changes > 0 ? true : false;
        }
    }
}
