/*
 * Builds auth event arguments either from a server auth event message or from an external-token
 * authentication result plus its token type.
 */
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection;
using Core.Protobuf.CId.Messages;

namespace Mobile.Infrastructure.Server.Connection.CId.Translators
{
    public interface ICIdAuthEventTranslator
    {
        CIdAuthEventArgs ToDomain(ProtoCHPellaroAuthEvent proto);
        CIdAuthEventArgs ToDomain(CIdExternalTokenAuthenticationResult result, ExternalTokenType externalTokenType);
    }
}
