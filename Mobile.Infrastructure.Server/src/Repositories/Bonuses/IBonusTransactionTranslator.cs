/*
 * Contract for converting one server bonus deposit/withdraw message into a domain bonus
 * transaction.
 */
using Core.Protobuf.Server.Common;
using Mobile.Domain.Bonuses;

namespace Mobile.Infrastructure.Server.Repositories.Bonuses
{
    public interface IBonusTransactionTranslator
    {
        IBonusTransaction ToDomain(ProtoBonusDepositWithdraw protoObject);
    }
}
