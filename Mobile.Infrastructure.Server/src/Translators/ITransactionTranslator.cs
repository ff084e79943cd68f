/*
 * Contract for turning a deposit or withdrawal message into a domain transaction.
 */
using Core.Protobuf.Server.Common;
using Mobile.Domain.Trade;

namespace Mobile.Infrastructure.Server.Translators
{
    public interface ITransactionTranslator
    {
        ITransaction ToDomain(ProtoDepositWithdraw protoObject);
    }
}
