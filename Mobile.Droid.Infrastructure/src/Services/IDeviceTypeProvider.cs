/*
 * Supplies the device type together with a message for logs.
 */
namespace Mobile.Droid.Infrastructure.Services
{
  public interface IDeviceTypeProvider
  {
    DeviceType DeviceType { get; }
    
    string LogMessage { get; }
  }
}
