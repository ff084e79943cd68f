/*
 * Start and end times of a maintenance period.
 */
using System;

namespace Mobile.Infrastructure.Server.Connection.Maintenance
{
    public interface IMaintenancePeriodInfo
    {
        DateTime MaintenanceStart { get; }
        DateTime MaintenanceEnd { get; }
    }
}
