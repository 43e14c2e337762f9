/*
 * Entity Framework Core data access for environments, their linked domains and the templates they
 * may use. Reads run immediately, and id lookups return null when nothing matches. Each write
 * stages one change on the injected DataContext and commits it through SaveChanges.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.SelfService.Portal.Core.API.Context;
using Microsoft.SelfService.Portal.Core.API.Interfaces;
using Microsoft.SelfService.Portal.Core.API.Models;


namespace Microsoft.SelfService.Portal.Core.API.Repository
{
    public class EnvironmentRepository : IEnvironmentInterface
    {
        private readonly DataContext _context;

        public EnvironmentRepository(DataContext context)
        {
            _context = context;
        }

        public ICollection<EnvironmentModel> GetEnvironments()
        {
            return _context.Environments.ToList();
        }

        public EnvironmentModel GetEnvironmentById(Guid Id)
        {
            return _context.Environments.Where(e => e.Id == Id).FirstOrDefault();
        }

        public bool AddEnvironmentById(EnvironmentModel environment)
        {
            _context.Add(environment);
            return SaveChanges();
        }

        public bool DeleteEnvironmentById(EnvironmentModel environment)
        {
            _context.Remove(environment);
            return SaveChanges();           
        }

        public bool EditEnvironmentById(EnvironmentModel environment)
        {
            _context.Update(environment);
            return SaveChanges();
        }

        /// <summary>
        /// Loads the environment together with its EnvironmentDomains junction rows and the Domain
        /// of each.
        /// </summary>
        public EnvironmentModel GetLinkedDomainsByEnvironmentId(Guid Id)
        {
            return _context.Environments.Include(ed => ed.EnvironmentDomains).ThenInclude(d => d.Domain).Where(e => e.Id == Id).FirstOrDefault();
        }

        /// <summary>
        /// Runs two queries. The environment is read first, then templates are kept when
        /// CloudTemplate equals its CloudEnabled flag, so a cloud-enabled environment gets only
        /// cloud templates. Expects an existing id, which CheckEnvironmentById can confirm
        /// beforehand.
        /// </summary>
        public ICollection<TemplateModel> GetAvailableTemplatesByEnvironmentId(Guid Id)
        {
            var environment = _context.Environments.Where(e => e.Id == Id).FirstOrDefault();
            return _context.Templates.Where(t => t.CloudTemplate == environment.CloudEnabled).ToList();
        }

        public bool CheckEnvironmentById(Guid Id)
        {
            return _context.Environments.Any(e => e.Id == Id);
        }

        /// <summary>
        /// Exact-match name test, usable to reject a duplicate before adding; case handling follows
        /// the database collation.
        /// </summary>
        public bool CheckEnvironmentByName(string Name)
        {
            return _context.Environments.Any(e => e.Name == Name);
        }
      
        /// <summary>
        /// True only when at least one row was written.
        /// </summary>
        public bool SaveChanges()
        {
            var changes = _context.SaveChanges();
            return changes > 0 ? true : false;
        }
    }
}
