/*
 * Keeps one in-memory on/off flag for the performance monitor, shared as a single container
 * instance, and raises Changed after each real change of the flag.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Extensions;

namespace Mobile.ViewModels.TestTools.PerformanceMonitor
{
    [Export(typeof(IPerformanceMonitorSettingsService), InstanceKind.SingleInstance)]
    public class PerformanceMonitorSettingsService: IPerformanceMonitorSettingsService
    {
        private bool _isEnabled;

        public bool IsEnabled
        {
            get => _isEnabled;
            set
            {
                // Assigning the current value returns early, so no event fires.
                if (_isEnabled == value)
                {
                    return;
                }

                _isEnabled = value;

                Changed.Raise();
            }
        }

        public event Action Changed;
    }
}
