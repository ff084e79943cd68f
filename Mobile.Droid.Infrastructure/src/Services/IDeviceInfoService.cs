/*
 * Exposes the device's form factor as a DeviceType value.
 */
namespace Mobile.Droid.Infrastructure.Services
{
  public interface IDeviceInfoService
  {
    DeviceType DeviceType { get; }
  }
}
