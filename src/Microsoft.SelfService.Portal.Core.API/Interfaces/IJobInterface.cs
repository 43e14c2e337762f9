/*
 * Contract for job CRUD and existence checks, with SaveChanges inherited from IAbstractInterface.
 * DataContext keys each job on RunbookId plus DeploymentId.
 */
using Microsoft.SelfService.Portal.Core.API.Models;
using System;
using System.Collections.Generic;

namespace Microsoft.SelfService.Portal.Core.API.Interfaces
{
    public interface IJobInterface : IAbstractInterface
    {
        public ICollection<JobModel> GetJobs();
        public JobModel GetJobById(Guid Id);
        public bool CreateJobById(JobModel job);
        public bool UpdateJobById(JobModel job);
        public bool DeleteJobById(JobModel job);
        public bool CheckJobById(Guid Id);
    }
}
