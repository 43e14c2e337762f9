/*
 * Contract for environment CRUD, existence checks by Guid or name, SaveChanges, and a lookup that
 * returns an environment with its linked domains.
 */
using Microsoft.SelfService.Portal.Core.API.Models;

namespace Microsoft.SelfService.Portal.Core.API.Interfaces
{
    public interface IEnvironmentInterface
    {
        public ICollection<EnvironmentModel> GetEnvironments();
        public EnvironmentModel GetEnvironmentById(Guid Id);
        public bool AddEnvironmentById(EnvironmentModel environment);
        public bool DeleteEnvironmentById(EnvironmentModel environment);
        public bool EditEnvironmentById(EnvironmentModel environment);
        public EnvironmentModel GetLinkedDomainsByEnvironmentId(Guid Id);
        /// <summary>
        /// Returns a TemplateModel collection for one environment rather than an EnvironmentModel.
        /// </summary>
        public ICollection<TemplateModel> GetAvailableTemplatesByEnvironmentId(Guid Id);
        public bool CheckEnvironmentById(Guid Id);
        public bool CheckEnvironmentByName(string Name);
        public bool SaveChanges();

    }
}
