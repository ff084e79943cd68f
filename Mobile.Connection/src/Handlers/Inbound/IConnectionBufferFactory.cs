/*
 * Declares a parameterless method returning an IConnectionBuffer for the new frame protocol.
 */
using Mobile.Connection.Connection.Network;

namespace Mobile.Connection.Handlers.Inbound
{
    public interface IConnectionBufferFactory
    {
        IConnectionBuffer CreateConnectionBufferForNewFrameProtocol();
    }
}
