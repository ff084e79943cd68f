/*
 * Reports the app mode from the device type: a tablet gets the tablet-or-desktop mode, and any
 * other device gets phone mode.
 */
using Mobile.Domain.Application.Configuration;
using Mobile.Droid.Infrastructure.Services;
using Mobile.Droid.miriNex.Services;

namespace Mobile.Droid.miriNex.Infrastructure.App
{
    public class DroidDeviceInfoProvider : IDeviceInfoProvider
    {
        /// <summary>
        /// A new metrics provider is created on each read, so the mode is never cached.
        /// </summary>
        public AppMode AppMode => new DeviceMetricsProvider().DeviceType == DeviceType.Tablet ? AppMode.TabletOrDesktop : AppMode.Phone;
    }
}
