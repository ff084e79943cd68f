/*
 * Callback invoked when something has been updated.
 */
namespace Mobile.Domain.Listeners
{
    public interface IUpdatedEventListener
    {
        void OnUpdated();
    }
}
