/*
 * Fires outbound runbook calls for a class and method pair. It loads the matching event rows with
 * their runbooks from the database. For each row it builds a request URL and a JSON body through
 * the static APIHelper and posts them on the shared client. The constructor rebuilds that shared
 * client from configuration, so a handler must be constructed before FireEvent sends anything.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.SelfService.Portal.Core.API.Context;
using Microsoft.SelfService.Portal.Core.API.Events.Interfaces;
using Microsoft.SelfService.Portal.Core.API.Helper;
using Microsoft.SelfService.Portal.Core.API.Models;
using System.Net.Http.Headers;

namespace Microsoft.SelfService.Portal.Core.API.Events
{
    public class AbstractEventHandler : IEventHandlerInterface
    {
        private readonly DataContext _context;

        public AbstractEventHandler(DataContext context, IConfiguration configuration)
        {
            _context = context;
            // The instance is discarded; the constructor is called only for its side effect of
            // replacing APIHelper.ApiClient.
            new APIHelper(configuration);
        }

        public ICollection<EventModel> GetEvents(string Class, string Method)
        {
            // Matches both strings exactly and returns an empty list when no event is registered,
            // in which case FireEvent posts nothing.
            return _context.Events.Where(e => e.Class == Class && e.Method == Method).Include(r => r.Runbook).ToList();
        }

        public async Task FireEvent(string Class, string Method, Guid parameters)
        {
            ICollection<EventModel> events = GetEvents(Class, Method);
            // Events are posted one after another; a failed response throws, and the events after
            // it are not posted.
            foreach (EventModel ev in events)
            {
                // Build Url
                APIHelper.SetUrl(ev.RunbookId, ev.RestEndpointOperation);
                // Build Body
                APIHelper.SetRequestBody(parameters);
                // httppost anhand _RestEndpointOperation
                string requestUrl = APIHelper.GetUrl()!;
                // The URL and body are set and read with no await in between, so the ThreadStatic
                // values read here are the ones this iteration just stored.
                HttpResponseMessage response = await APIHelper.ApiClient.PostAsync(requestUrl, APIHelper.SetRequestHeaders("application/json;odata=verbose;charset=utf-8"));
                if (response.IsSuccessStatusCode)
                {
                    string stringResponse = await response.Content.ReadAsStringAsync();
                }
                else
                {
                    throw new HttpRequestException(response.ReasonPhrase);
                }
            }
        }
    }
}
