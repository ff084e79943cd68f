using System;
using Mobile.Domain.Application.Ready;

namespace Mobile.Domain.Connection
{
    /// <summary>
    /// The communicator of the trading server connection.
    /// </summary>
    public interface IServerCommunicator : IReadyStatusProvider, ICommunicator
    {
        /// <summary>Sends a request whose response nobody waits for.</summary>
        void SendRequestWithoutSubscription(object request);
    }
}
