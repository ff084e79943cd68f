/*
 * Listener that is called when a value source is invalidated.
 */
namespace Mobile.Domain.ValueSources
{
    public interface IInvalidatedEventListener
    {
        void OnInvalidated();
    }
}
