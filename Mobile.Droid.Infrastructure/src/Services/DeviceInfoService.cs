/*
 * Exposes the device type from an injected provider and logs that provider's message once, when
 * the service is constructed.
 */
using Core.Tools.Application.Instrumentation.Log;

namespace Mobile.Droid.Infrastructure.Services
{
  public class DeviceInfoService : IDeviceInfoService
  {
    private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(DeviceInfoService));

    private readonly IDeviceTypeProvider _deviceMetricsProvider;

    public DeviceInfoService(IDeviceTypeProvider deviceMetricsProvider)
    {
      _deviceMetricsProvider = deviceMetricsProvider;
      _logger.Info(deviceMetricsProvider.LogMessage);
    }

    /// <summary>
    /// Read from the provider on each access, not stored here.
    /// </summary>
    public DeviceType DeviceType => _deviceMetricsProvider.DeviceType;
  }
}
