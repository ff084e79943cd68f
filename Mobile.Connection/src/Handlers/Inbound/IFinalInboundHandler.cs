/*
 * An inbound handler offering typed subscriptions: On<T>() returns an IMessageSubscription<T>
 * carrying T.
 */
using Mobile.Connection.Connection.Pipelines;

namespace Mobile.Connection.Handlers.Inbound
{
    public interface IFinalInboundHandler : IInboundHandler
    {
        IMessageSubscription<T> On<T>();
    }
}
