/*
 * Converts a profile message into the domain user profile.
 */
using Mobile.Domain.CId.Account;
using Core.Protobuf.CId.Messages;

namespace Mobile.Infrastructure.Server.Connection.CId.Translators
{
    public interface ICIdProfileTranslator
    {
        CIdUserProfile ToDomain(ProtoCHPellaroProfile protoObject);
    }
}
