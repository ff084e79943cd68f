/*
 * Describes the device as its phone model and OS version, read from the device info service.
 */
using Core.Container.Attributes;
using Mobile.Infrastructure.Server.Services;

namespace Mobile.Infrastructure.Services
{
    [Export(InstanceKind.SingleInstancePerApplication, typeof(IDeviceNameProvider))]
    public class MobileDeviceNameProvider : IDeviceNameProvider
    {
        private readonly IDeviceInfoService _deviceInfoService;

        public MobileDeviceNameProvider(IDeviceInfoService deviceInfoService)
        {
            _deviceInfoService = deviceInfoService;
        }

        public string GetName()
        {
            // For example, a PhoneModel of "ModelX" and an OsVersion of "14" give "ModelX, 14".
            return $"{_deviceInfoService.PhoneModel}, {_deviceInfoService.OsVersion}";
        }
    }
}
