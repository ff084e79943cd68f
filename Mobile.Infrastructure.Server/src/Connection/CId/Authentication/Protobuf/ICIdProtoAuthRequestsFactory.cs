/*
 * Builds authentication request messages for token, external token, credential and sign-up flows;
 * each returns object, so callers pass the result on without compile-time knowledge of its message
 * type.
 */
using Mobile.Domain.Connection;

namespace Mobile.Infrastructure.Server.Connection.CId.Authentication.Protobuf
{
    public interface ICIdProtoAuthRequestsFactory
    {
        object CreateAuthenticateWithTokenRequest(string authToken);
        object CreateAuthenticateWithExternalTokenRequest(string externalToken, ExternalTokenType externalTokenType, bool keepLoggedIn);
        object CreateAuthenticateWithCredentialsRequest(string login, string password, bool keepLoggedIn);
        object CreateSignUpRequest(string email, string password);
    }
}
