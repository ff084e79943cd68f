/*
 * Contract for turning a trader account message into the domain ICIdTraderAccount.
 */
using Mobile.Domain.CId.Account;
using Core.Protobuf.CId.Messages;

namespace Mobile.Infrastructure.Server.Translators
{
    public interface ICIdTraderAccountTranslator
    {
        ICIdTraderAccount ToDomain(ProtoCHPellaroTraderAccount protoObject);
    }
}
