/*
 * Returns a device name string from each GetName call.
 */
namespace Mobile.Infrastructure.Server.Services
{
    public interface IDeviceNameProvider
    {
        string GetName();
    }
}
