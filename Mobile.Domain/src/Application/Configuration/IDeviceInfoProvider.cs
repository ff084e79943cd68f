/*
 * Reports the app's AppMode as a read-only property.
 */
using System;

namespace Mobile.Domain.Application.Configuration
{
    public interface IDeviceInfoProvider
    {
        AppMode AppMode { get; }
    }
}
