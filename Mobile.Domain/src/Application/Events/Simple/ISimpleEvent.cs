
/*
 * Event interfaces fixed to simple listener types, without and with a value.
 */
namespace Mobile.Domain.Application.Events.Simple
{
    public interface ISimpleEvent : IEvent<ISimpleEventListener>
    {
    }

    public interface ISimpleEvent<T> : IEvent<ISimpleEventListener<T>>
    {
    }
}
