/*
 * Entity Framework Core access to job rows: list, fetch, create, update, delete and an existence
 * check. Each write stages one change on the injected DataContext and commits it through
 * SaveChanges, which returns false when no row was written.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.SelfService.Portal.Core.API.Context;
using Microsoft.SelfService.Portal.Core.API.Interfaces;
using Microsoft.SelfService.Portal.Core.API.Models;

namespace Microsoft.SelfService.Portal.Core.API.Repository
{
    public partial class JobRepository : IJobInterface, IAbstractInterface
    {
        private readonly DataContext _context;

        public JobRepository(DataContext context)
        {
            _context = context;
        }

        public ICollection<JobModel> GetJobs()
        {
            return _context.Jobs.ToList();   
        }

        public JobModel GetJobById(Guid Id)
        {
            // Returns null for an unknown id.
            return _context.Jobs.Where(j => j.Id == Id).FirstOrDefault();
        }

        public bool CreateJobById(JobModel job)
        {
            _context.Add(job);
            return SaveChanges();
        }

        /// <summary>
        /// Update marks every property as modified, so all columns are written, not only the
        /// changed ones.
        /// </summary>
        public bool UpdateJobById(JobModel job)
        {
            _context.Update(job);
            return SaveChanges();
        }

        public bool DeleteJobById(JobModel job)
        {
            _context.Remove(job);
            return SaveChanges();
        }

        public bool CheckJobById(Guid Id)
        {
            return _context.Jobs.Any(j => j.Id == Id);
        }

        public bool SaveChanges()
        {
            var changes = _context.SaveChanges();
            return changes > 0 ? true : false;
        }
    }
}
