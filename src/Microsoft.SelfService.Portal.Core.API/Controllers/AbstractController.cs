/*
 * A base controller that holds an event handler plus a class name and a method name, with a
 * private non-action helper that asks the handler for the events stored under that name pair.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.SelfService.Portal.Core.API.Events.Interfaces;
using System.Collections.Generic;

namespace Microsoft.SelfService.Portal.Core.API.Controllers
{
    public class AbstractController : Controller
    {
        private readonly IEventHandlerInterface _eventHandlerInterface;

        private readonly string _class;

        private readonly string _method;

        public AbstractController(string Class, string Method)
        {
           
        }

        [NonAction]
        private ICollection<Models.EventModel> GetEvents()
        {
            return _eventHandlerInterface.GetEvents(_class, _method);
        }
    }
}
