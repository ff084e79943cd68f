/*
 * Bundles the server connection manager and the main CId connection manager that the connection
 * states reach through their Context property; the container supplies both, and this class only
 * holds them read-only.
 */
using Core.Container.Attributes;
using Mobile.Domain.CId.Authentication;

namespace Mobile.Infrastructure.Server.Managers.StateMachine
{
    [Export(typeof(IConnectionStateContext))]
    [InstancePerContainer]
    public sealed class ConnectionStateContext : IConnectionStateContext
    {
        public ConnectionStateContext(IServerConnectionManager serverConnectionManager, ICIdMainConnectionManager cIdMainConnectionManager)
        {
            ServerConnectionManager = serverConnectionManager;
            CIdMainConnectionManager = cIdMainConnectionManager;
        }

        public ICIdMainConnectionManager CIdMainConnectionManager { get; }
        public IServerConnectionManager ServerConnectionManager { get; }
    }
}
