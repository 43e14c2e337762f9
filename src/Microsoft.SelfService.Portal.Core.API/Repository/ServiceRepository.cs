/*
 * Read-only Entity Framework Core queries over services, by id or by name, with matching existence
 * checks; nothing here stages or saves changes.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.SelfService.Portal.Core.API.Context;
using Microsoft.SelfService.Portal.Core.API.Interfaces;
using Microsoft.SelfService.Portal.Core.API.Models;


namespace Microsoft.SelfService.Portal.Core.API.Repository
{
    public class ServiceRepository : IServiceInterface
    {
        private readonly DataContext _context;

        public ServiceRepository(DataContext context)
        {
            _context = context;
        }

        public ICollection<ServiceModel> GetServices()
        {
            return _context.Services.ToList();
        }

        public ServiceModel GetServiceById(Guid Id)
        {
            return _context.Services.Where(s => s.Id == Id).FirstOrDefault();
        }

        public bool CheckServiceById(Guid Id)
        {
            return _context.Services.Any(s => s.Id == Id);
        }

        /// <summary>
        /// If several rows share a name, FirstOrDefault returns one of them without any ordering.
        /// It returns null when no name matches.
        /// </summary>
        public ServiceModel GetServiceByName(string Name)
        {
            return _context.Services.Where(s => s.Name == Name).FirstOrDefault();
        }

        public bool CheckServiceByName(string Name)
        {
            return _context.Services.Any(s => s.Name == Name);
        }
    }
}
