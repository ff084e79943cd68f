/*
 * Adds nothing beyond IDisposable, so its owner releases implementers through Dispose.
 */
using System;

namespace Mobile.ViewModels.Monitors
{
    public interface IShowBrokerIsSuspendedNotificationMonitor : IDisposable
    {
    }
}
