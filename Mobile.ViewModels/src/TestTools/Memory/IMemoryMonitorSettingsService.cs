/*
 * Settable memory monitor flag with an event that reports its changes.
 */
using System;

namespace Mobile.ViewModels.TestTools.Memory
{
    public interface IMemoryMonitorSettingsService
    {
        bool IsEnabled { get; set; }

        event Action IsEnabledChanged;
    }
}
