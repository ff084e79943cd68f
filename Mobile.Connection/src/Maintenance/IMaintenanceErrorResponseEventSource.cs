/*
 * Exposes a parameterless event and a method that takes an error code and may raise that event.
 */
using System;

namespace Mobile.Connection.Maintenance
{
    public interface IMaintenanceErrorResponseEventSource
    {
        event Action MaintenanceErrorResponseReceived;

        void RaiseMaintenanceErrorResponseReceivedIfNeeded(string errorCode);
    }
}
