
/*
 * Adds nothing to INewOrdersPersistenceService; it names the volume variant as its own type.
 */
namespace Mobile.ViewModels.Orders.Create.Persistence
{
    public interface INewOrdersVolumePersistenceService : INewOrdersPersistenceService
    {
    }
}
