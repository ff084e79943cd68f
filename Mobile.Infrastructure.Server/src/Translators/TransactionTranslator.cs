using Core.Protobuf.Common.Extensions;
using Core.Protobuf.Server.Common;
using Core.Tools.Time;
using Mobile.Domain.Trade;

namespace Mobile.Infrastructure.Server.Translators
{
    /// <summary>
    /// A balance change of the account: one that takes money off is a withdrawal, any other a deposit; the amount
    /// keeps the change's sign.
    /// </summary>
    public class TransactionTranslator : ITransactionTranslator
    {
        public ITransaction ToDomain(ProtoDepositWithdraw protoObject)
        {
            return new Transaction(protoObject.BalanceHistoryId,
                protoObject.Delta < 0 ? ChangeBalanceType.Withdrawal : ChangeBalanceType.Deposit,
                protoObject.ToMoneyWithPrecision(protoObject.Delta),
                UnixTimeFormatHelper.GetDateTimeFromMilliseconds(protoObject.ChangeBalanceTimestamp, protoObject.ShouldSerializeChangeBalanceTimestamp()),
                protoObject.ExternalNote);
        }
    }
}
