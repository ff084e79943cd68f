/*
 * Switches the connection on, or off with a given DisconnectReason.
 */
using Mobile.Domain.Connection;

namespace Mobile.Infrastructure.Connection
{
	public interface IConnectionTumblerSwitch
	{
		void TurnOn();
		
		void TurnOff(DisconnectReason disconnectReason);
	}
}
