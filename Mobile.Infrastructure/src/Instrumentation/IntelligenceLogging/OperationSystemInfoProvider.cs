/*
 * Describes the device's operating system as one string, built from the device info service on
 * every read: phone model, platform and OS version, separated by single spaces.
 */
using Core.Tools.Application.Instrumentation;

namespace Mobile.Infrastructure.Instrumentation.IntelligenceLogging
{
    public class OperationSystemInfoProvider : IOperationSystemInfoProvider
    {
        private readonly IDeviceInfoService _deviceInfoService;

        public OperationSystemInfoProvider(IDeviceInfoService deviceInfoService)
        {
            _deviceInfoService = deviceInfoService;
        }

        public string OperationSystemInfo => _deviceInfoService.PhoneModel + " "
            + _deviceInfoService.Platform + " "
            + _deviceInfoService.OsVersion;
    }
}
