/*
 * Reads and writes deployment groups through the request's DataContext; each add, delete or edit
 * saves at once and reports whether any row changed.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.SelfService.Portal.Core.API.Context;
using Microsoft.SelfService.Portal.Core.API.Interfaces;
using Microsoft.SelfService.Portal.Core.API.Models;


namespace Microsoft.SelfService.Portal.Core.API.Repository
{
    public class DeploymentGroupRepository : IDeploymentGroupInterface
    {
        private readonly DataContext _context;

        public DeploymentGroupRepository(DataContext context)
        {
            _context = context;
        }

        public ICollection<DeploymentGroupModel> GetDeploymentGroups()
        {
            return _context.DeploymentGroups.ToList();
        }

        public DeploymentGroupModel GetDeploymentGroupById(Guid Id)
        {
            // Loads the group's Template and Deployments in the same query; returns null when no
            // group has this Id.
            return _context.DeploymentGroups.Where(dg => dg.Id == Id).Include(t => t.Template).Include(d => d.Deployments).FirstOrDefault();
        }

        public bool AddDeploymentGroupById(DeploymentGroupModel deploymentgroup)
        {
            _context.Add(deploymentgroup);
            return SaveChanges();
        }

        public bool DeleteDeploymentGroupById(DeploymentGroupModel deploymentgroup)
        {
            _context.Remove(deploymentgroup);
            return SaveChanges();
        }

        public bool EditDeploymentGroupById(DeploymentGroupModel deploymentgroup)
        {
            // Update tracks the whole reachable graph: entities with a set key are marked
            // modified, and those whose Guid key is empty are added.
            _context.Update(deploymentgroup);
            return SaveChanges();
        }

        public bool CheckDeploymentGroupById(Guid Id)
        {
            return _context.DeploymentGroups.Any(dg => dg.Id == Id);
        }

        public bool SaveChanges()
        {
            // Counts every pending change in the shared context, not only the one just made, so
            // true means something was written; a failed save throws rather than returning false.
            var changes = _context.SaveChanges();
            return changes > 0 ? true : false;
        }
    }
}
