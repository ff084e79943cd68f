/*
 * Chooses the host name when it has characters and the IP address otherwise, then formats that
 * choice for log lines and HTTPS URLs.
 */
using Core.Tools.Extensions;
using Mobile.Connection.Connection;

namespace Mobile.Connection.Extensions
{
    public static class ConnectionEndPointExtensions
    {
        public static string FormatForLog(this ConnectionEndPoint endPoint)
        {
            return endPoint.Host.HasChars() ?
                $"[{endPoint.Host}:{endPoint.Port}]" :
                $"[{endPoint.IPAddressToConnect}:{endPoint.Port}]";
        }

        public static string GetHostOrIp(this ConnectionEndPoint endPoint)
        {
            return endPoint.Host.HasChars() ?
                endPoint.Host :
                endPoint.IPAddressToConnect;
        }

        public static string GetHttpsConnectionUrl(this ConnectionEndPoint endPoint)
        {
            var address = endPoint.GetHostOrIp();
            // An address that contains a colon is taken as IPv6 and put in brackets so that the
            // port separator stays clear; host names and IPv4 addresses are used as they are.
            if (address.Contains(":"))
                address = $"[{address}]";

            return $"https://{address}:{endPoint.Port}/";
        }
    }
}
