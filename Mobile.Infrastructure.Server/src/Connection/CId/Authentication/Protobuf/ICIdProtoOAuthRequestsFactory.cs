/*
 * Builds OAuth login requests from an external token and relogin requests from an internal token,
 * returned as object.
 */
namespace Mobile.Infrastructure.Server.Connection.CId.Authentication.Protobuf
{
    public interface ICIdProtoOAuthRequestsFactory
    {
        object CreateOAuthLoginRequest(string externalToken);
        object CreateOAuthReloginRequest(string internalToken);
    }
}
