/*
 * String constants: an app name used for redirects and an error code requiring logout.
 */
namespace Mobile.Infrastructure.Server.Connection.CId.Authentication.Protobuf
{
    public static class CIdConstants
    {
        public const string CIdRedirectAppName = "Mobile";

        public const string LogoutNeededErrorCode = "LogoutNeeded";
    }
}
