/*
 * Callback contracts for events with no payload and with one contravariant value.
 */
namespace Mobile.Domain.Application.Events.Simple
{
    public interface ISimpleEventListener
    {
        void OnEvent();
    }

    public interface ISimpleEventListener<in T>
    {
        void OnEvent(T value);
    }
}
