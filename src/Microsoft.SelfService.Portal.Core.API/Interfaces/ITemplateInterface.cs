/*
 * Read-only contract to list TemplateModel records, fetch one by Guid, or check that one exists.
 */
using Microsoft.SelfService.Portal.Core.API.Models;

namespace Microsoft.SelfService.Portal.Core.API.Interfaces
{
    public interface ITemplateInterface
    {
        public ICollection<TemplateModel> GetTemplates();
        public TemplateModel GetTemplateById(Guid Id);
        public bool CheckTemplateById(Guid Id);
    }
}
