/*
 * Read-only Entity Framework Core queries over templates: the full list, a lookup by id that
 * returns null when absent, and an existence check.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.SelfService.Portal.Core.API.Context;
using Microsoft.SelfService.Portal.Core.API.Interfaces;
using Microsoft.SelfService.Portal.Core.API.Models;

namespace Microsoft.SelfService.Portal.Core.API.Repository
{
    public class TemplateRepository : ITemplateInterface
    {
        private readonly DataContext _context;

        public TemplateRepository(DataContext context)
        {
            _context = context;
        }

        public ICollection<TemplateModel> GetTemplates()
        {
            return _context.Templates.ToList();
        }

        public TemplateModel GetTemplateById(Guid Id)
        {
            // No Include is used, so navigation properties on the result are not eagerly loaded.
            return _context.Templates.Where(t => t.Id == Id).FirstOrDefault();
        }

        public bool CheckTemplateById(Guid Id)
        {
            return _context.Templates.Any(t => t.Id == Id);
        }
    }
}
