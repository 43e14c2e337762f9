/*
 * Read-only contract for ServiceModel records: list them, or fetch or check one by Guid or by
 * name. It declares no SaveChanges.
 */
using Microsoft.SelfService.Portal.Core.API.Models;

namespace Microsoft.SelfService.Portal.Core.API.Interfaces
{
    public interface IServiceInterface
    {
        public ICollection<ServiceModel> GetServices();
        public ServiceModel GetServiceById(Guid Id);
        public bool CheckServiceById(Guid Id);
        public ServiceModel GetServiceByName(string Name);
        public bool CheckServiceByName(string Name);
    }
}
