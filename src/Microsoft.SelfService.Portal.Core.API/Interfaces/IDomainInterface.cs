/*
 * Contract for domain CRUD, existence checks by Guid or name, and queries that return a
 * DomainModel holding its environments or virtual machines.
 */
using Microsoft.SelfService.Portal.Core.API.Models;

namespace Microsoft.SelfService.Portal.Core.API.Interfaces
{
    public interface IDomainInterface
    {
        public ICollection<DomainModel> GetDomains();
        public DomainModel GetDomainById(Guid Id);
        public bool AddDomainById(DomainModel domain);
        public bool DeleteDomainById(DomainModel domain);
        public bool EditDomainById(DomainModel domain);
        public DomainModel GetDomainByIdInEnvironments(Guid Id);
        public DomainModel GetVirtualMachinesByDomainId(Guid Id);
        /// <summary>
        /// Link and unlink take an EnvironmentDomainsModel, the pivot row that DataContext keys on
        /// EnvironmentId plus DomainId, so one environment and domain pair can exist only once.
        /// </summary>
        public bool LinkDomainByIdToEnvironment(EnvironmentDomainsModel environmentDomain);
        public bool UnlinkDomainByIdFromEnvironment(EnvironmentDomainsModel environmentDomain);
        public bool CheckDomainById(Guid Id);
        public bool CheckDomainByName(string Name);
        public bool SaveChanges();
    }
}
