/*
 * Contract to list, fetch, add, edit and check runbooks by Guid or name, plus SaveChanges. It
 * declares no delete member.
 */
using Microsoft.SelfService.Portal.Core.API.Models;

namespace Microsoft.SelfService.Portal.Core.API.Interfaces
{
    public interface IRunbookInterface
    {
        public ICollection<RunbookModel> GetRunbooks();
        public RunbookModel GetRunbookById(Guid Id);
        public bool AddRunbookById(RunbookModel runbook);
        public bool EditRunbookById(RunbookModel runbook);
        public bool CheckRunbookById(Guid Id);
        public bool CheckRunbookByName(string Name);
        public bool SaveChanges();
    }
}
