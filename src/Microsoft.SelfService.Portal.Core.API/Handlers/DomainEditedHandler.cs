/*
 * Empty type with only a parameterless constructor and no behavior.
 */
namespace Microsoft.SelfService.Portal.Core.API.Handlers
{
    public class DomainEditedHandler
    {
        public DomainEditedHandler()
        {
        }
    }
}
