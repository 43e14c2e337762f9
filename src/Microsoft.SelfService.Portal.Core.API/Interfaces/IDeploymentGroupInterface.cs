/*
 * Contract for listing, fetching, adding, editing, deleting and existence-checking
 * DeploymentGroupModel records, with a separate bool SaveChanges. In DataContext, each group links
 * to one TemplateModel and owns DeploymentModel rows.
 */
using Microsoft.SelfService.Portal.Core.API.Models;

namespace Microsoft.SelfService.Portal.Core.API.Interfaces
{
    public interface IDeploymentGroupInterface
    {
        public ICollection<DeploymentGroupModel> GetDeploymentGroups();
        public DeploymentGroupModel GetDeploymentGroupById(Guid Id);
        public bool AddDeploymentGroupById(DeploymentGroupModel deploymentgroup);
        public bool DeleteDeploymentGroupById(DeploymentGroupModel deploymentgroup);
        public bool EditDeploymentGroupById(DeploymentGroupModel deploymentgroup);
        public bool CheckDeploymentGroupById(Guid Id);
        public bool SaveChanges();
    }
}
