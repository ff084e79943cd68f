/*
 * IPv4 and IPv6 are distinct bits, 1 and 2, so combining them with OR gives 3; Unset is 0.
 */
namespace Mobile.Infrastructure.Network
{
    public enum ProtocolType
    {
        Unset = 0,
        IPv4 = 1 << 0,
        IPv6 = 1 << 1
    }
}
