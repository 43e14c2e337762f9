/*
 * Contract for listing, fetching by Guid, adding, editing, deleting and existence-checking
 * DeploymentModel records. DataContext gives deployments a composite VirtualMachineId plus
 * DeploymentGroupId key and uses Id as the principal key for jobs.
 */
using Microsoft.SelfService.Portal.Core.API.Models;

namespace Microsoft.SelfService.Portal.Core.API.Interfaces
{
    public interface IDeploymentInterface
    {
        public ICollection<DeploymentModel> GetDeployments();
        public DeploymentModel GetDeploymentById(Guid Id);
        public bool AddDeploymentById(DeploymentModel deployment);
        public bool DeleteDeploymentById(DeploymentModel deployment);
        public bool EditDeploymentById(DeploymentModel deployment);
        public bool CheckDeploymentById(Guid Id);
        public bool SaveChanges();
    }
}
