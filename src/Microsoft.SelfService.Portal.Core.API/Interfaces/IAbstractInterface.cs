/*
 * Shared bool SaveChanges contract, which IJobInterface inherits instead of declaring its own.
 */
namespace Microsoft.SelfService.Portal.Core.API.Interfaces
{
    public interface IAbstractInterface
    {
        public bool SaveChanges();
    }
}
