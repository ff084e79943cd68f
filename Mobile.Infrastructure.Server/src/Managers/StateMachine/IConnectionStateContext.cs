/*
 * Gives connection states access to the server connection manager and the CId main connection
 * manager.
 */
using Mobile.Domain.CId;
using Mobile.Domain.CId.Authentication;

namespace Mobile.Infrastructure.Server.Managers.StateMachine
{
    public interface IConnectionStateContext
    {
        IServerConnectionManager ServerConnectionManager { get; }
        ICIdMainConnectionManager CIdMainConnectionManager { get; }
    }
}
