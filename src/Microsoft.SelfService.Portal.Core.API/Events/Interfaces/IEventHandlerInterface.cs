/*
 * Contract to list EventModel records by class and method name and fire them asynchronously with a
 * Guid.
 */
using Microsoft.SelfService.Portal.Core.API.Models;

namespace Microsoft.SelfService.Portal.Core.API.Events.Interfaces
{
    public interface IEventHandlerInterface
    {
        public ICollection<EventModel> GetEvents(string Class, string Method);
        public Task FireEvent(string Class, string Method, Guid parameters);
    }
}
