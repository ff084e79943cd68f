/*
 * Exposes the current maintenance mode and raises an event carrying the new mode.
 */
using System;

namespace Mobile.Domain.MaintenanceMode
{
    public interface IMaintenanceModeInfoService
    {
        Domain.MaintenanceMode.MaintenanceMode MaintenanceMode { get; }

        event Action<Domain.MaintenanceMode.MaintenanceMode> MaintenanceModeChanged;
    }
}
