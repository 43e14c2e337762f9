/*
 * Works like the deployment-group repository but for deployments: lookups, an existence check, and
 * add, delete and edit calls that each save immediately and return true only when at least one row
 * was written.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.SelfService.Portal.Core.API.Context;
using Microsoft.SelfService.Portal.Core.API.Interfaces;
using Microsoft.SelfService.Portal.Core.API.Models;


namespace Microsoft.SelfService.Portal.Core.API.Repository
{
    public class DeploymentRepository : IDeploymentInterface
    {
        private readonly DataContext _context;

        public DeploymentRepository(DataContext context)
        {
            _context = context;
        }

        public ICollection<DeploymentModel> GetDeployments()
        {
            // Does not load VirtualMachine or DeploymentGroup.
            return _context.Deployments.ToList();
        }

        public DeploymentModel GetDeploymentById(Guid Id)
        {
            // Loads the virtual machine, the deployment group and, through ThenInclude, that
            // group's Template; returns null when the Id is unknown.
            return _context.Deployments.Where(d => d.Id == Id).Include(vm => vm.VirtualMachine).Include(dg => dg.DeploymentGroup).ThenInclude(t => t.Template).FirstOrDefault();
        }

        public bool AddDeploymentById(DeploymentModel deployment)
        {
            _context.Add(deployment);
            return SaveChanges();
        }

        public bool DeleteDeploymentById(DeploymentModel deployment)
        {
            _context.Remove(deployment);
            return SaveChanges();
        }

        public bool EditDeploymentById(DeploymentModel deployment)
        {
            _context.Update(deployment);
            return SaveChanges();
        }

        public bool CheckDeploymentById(Guid Id)
        {
            // Runs an existence query without loading the deployment.
            return _context.Deployments.Any(d => d.Id == Id);
        }

        public bool SaveChanges()
        {
            var changes = _context.SaveChanges();
            return changes > 0 ? true : false;
        }
    }
}
