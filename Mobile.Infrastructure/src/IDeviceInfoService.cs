/*
 * Exposes OS version, phone model and platform as read-only strings.
 */
namespace Mobile.Infrastructure
{
    public interface IDeviceInfoService
    {
        string OsVersion { get; }
        string PhoneModel { get; }
        string Platform { get; }
    }
}
