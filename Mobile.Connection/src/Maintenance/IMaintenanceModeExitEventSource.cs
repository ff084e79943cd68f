/*
 * Exposes a parameterless exit event alongside an argument-less RaiseExit method.
 */
using System;

namespace Mobile.Connection.Maintenance
{
    public interface IMaintenanceModeExitEventSource
    {
        event Action MaintenanceExitRequired;

        void RaiseExit();
    }
}
