/*
 * Reports the device model, OS version string and platform read from Xamarin.Essentials
 * DeviceInfo, the platform as its ToString text.
 */
using Xamarin.Essentials;

namespace Mobile.Infrastructure
{
    public class DeviceInfoService : IDeviceInfoService
    {
        public string PhoneModel => DeviceInfo.Model;

        public string OsVersion => DeviceInfo.VersionString;

        public string Platform => DeviceInfo.Platform.ToString();
    }
}
