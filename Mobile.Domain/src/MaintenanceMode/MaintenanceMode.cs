using System;

namespace Mobile.Domain.MaintenanceMode
{
    /// <summary>
    /// Whether the server is in maintenance and, while it is, when the maintenance ends.
    /// </summary>
    public class MaintenanceMode
    {
        public static readonly MaintenanceMode DisabledMaintenanceMode = new MaintenanceMode(null, false);

        public MaintenanceMode(DateTime? maintenanceDateEnd, bool isMaintenanceMode)
        {
            MaintenanceDateEnd = maintenanceDateEnd;
            IsMaintenanceMode = isMaintenanceMode;
        }

        public DateTime? MaintenanceDateEnd { get; }

        public bool IsMaintenanceMode { get; }
    }
}
