/*
 * Registers the container's single IConnectionSupervisor. It is the shared supervisor logic bound
 * to a fixed connection name, which appears only in its log lines, plus the injected tumbler
 * switch and allowance service.
 */
using Core.Container.Attributes;
using Mobile.Infrastructure.Connection.Trade;
using Mobile.Infrastructure.Server.Connections;

namespace Mobile.Infrastructure.Connection
{
    
    [Export(InstanceKind.SingleInstance, As = typeof(IConnectionSupervisor))]
    public class ConnectionSupervisor : ConnectionSupervisorBase, IConnectionSupervisor
    {
        public ConnectionSupervisor(IConnectionTumblerSwitch connectionTumblerSwitch,
            IConnectionAllowanceService connectionAllowanceService)
            : base("CIdAndCServerConnection", connectionTumblerSwitch, connectionAllowanceService)
        {
        }
    }
}
