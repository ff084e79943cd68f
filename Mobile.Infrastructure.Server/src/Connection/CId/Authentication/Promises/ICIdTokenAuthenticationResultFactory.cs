/*
 * Builds a token authentication result from the auth token that was sent and the server's auth
 * response.
 */
using Mobile.Domain.CId.Authentication;
using Core.Protobuf.CId.Messages;

namespace Mobile.Infrastructure.Server.Connection.CId.Authentication.Promises
{
    public interface ICIdTokenAuthenticationResultFactory
    {
        CIdTokenAuthenticationResult Create(string originalAuthToken, IProtoCHAuthPellaroRes response);
    }
}
