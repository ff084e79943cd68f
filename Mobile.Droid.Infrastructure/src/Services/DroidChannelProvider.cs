/*
 * Builds the channel name from a fixed base string, appending " Tablet" when the device info
 * service reports a tablet.
 */
using Mobile.Domain.Application.Configuration;

namespace Mobile.Droid.Infrastructure.Services
{
  public class DroidChannelProvider : IChannelProvider
  {
    private readonly IDeviceInfoService _deviceInfoService;

    public DroidChannelProvider(IDeviceInfoService deviceInfoService)
    {
      _deviceInfoService = deviceInfoService;
    }

    public string GetChannel()
    {
      var channel = "miriNex 2 Android";

      // Any other device type leaves the base string unchanged.
      if (_deviceInfoService.DeviceType == DeviceType.Tablet)
      {
        channel += " Tablet";
      }

      return channel;
    }
  }
}
