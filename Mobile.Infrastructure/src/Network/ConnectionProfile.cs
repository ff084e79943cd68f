/*
 * Kinds of network connection; Unknown is 0, so it is the enum's default value.
 */
namespace Mobile.Infrastructure.Network
{
    public enum ConnectionProfile
    {
        Unknown = 0,
        Bluetooth = 1,
        Cellular = 2,
        Ethernet = 3,
        WiFi = 4
    }
}
