/*
 * Read-write on/off flag for the performance monitor, with a Changed event to observe it.
 */
using System;

namespace Mobile.ViewModels.TestTools.PerformanceMonitor
{
    public interface IPerformanceMonitorSettingsService
    {
        bool IsEnabled { get; set; }
        event Action Changed;
    }
}
