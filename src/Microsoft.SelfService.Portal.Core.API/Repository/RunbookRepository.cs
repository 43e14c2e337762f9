/*
 * Entity Framework Core access to runbooks, with listing, lookup, add, edit and existence checks
 * by id or by name. Writes stage one change on the injected DataContext and commit it through
 * SaveChanges, which reports whether any row was written.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.SelfService.Portal.Core.API.Context;
using Microsoft.SelfService.Portal.Core.API.Interfaces;
using Microsoft.SelfService.Portal.Core.API.Models;


namespace Microsoft.SelfService.Portal.Core.API.Repository
{
    public class RunbookRepository : IRunbookInterface
    {
        private readonly DataContext _context;

        public RunbookRepository(DataContext context)
        {
            _context = context;
        }

        public ICollection<RunbookModel> GetRunbooks()
        {
            return _context.Runbooks.ToList();
        }

        public RunbookModel GetRunbookById(Guid Id)
        {
            return _context.Runbooks.Where(r => r.Id == Id).FirstOrDefault();
        }

        public bool AddRunbookById(RunbookModel runbook)
        {
            _context.Add(runbook);
            return SaveChanges();
        }

        /// <summary>
        /// Update attaches the entity if it is untracked and marks every property as modified, so
        /// the caller must supply the full row, not just the changed fields.
        /// </summary>
        public bool EditRunbookById(RunbookModel runbook)
        {
            _context.Update(runbook);
            return SaveChanges();
        }

        public bool CheckRunbookById(Guid Id)
        {
            return _context.Runbooks.Any(r => r.Id == Id);
        }

        /// <summary>
        /// Exact-match name check, for example to refuse a second runbook with the same name.
        /// </summary>
        public bool CheckRunbookByName(string Name)
        {
            return _context.Runbooks.Any(r => r.Name == Name);
        }

        public bool SaveChanges()
        {
            var changes = _context.SaveChanges();
            return changes > 0 ? true : false;
        }
    }
}
