/*
 * Turns a server withdrawal execution event into a domain withdrawal blotter item. The item holds
 * the trader account that matches the event's login, the amount as a positive decimal, the balance
 * after the event and the UTC timestamp. Events without a deposit/withdraw block produce null.
 */
using System;
using System.Threading.Tasks;
using Core.Protobuf.Blotter;
using Core.Protobuf.Common.Extensions;
using Core.Protobuf.Server.Common;
using Core.Tools.Cancellation;
using Core.Tools.Time;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.Repositories.Account;

namespace Mobile.Infrastructure.Blotter.Translators
{
    public class BlotterWithdrawalEventTranslator : BlotterPayloadTranslatorBase<ProtoCSBlotterExecutionEvent>
    {
        private readonly ILoginableLinkedAccountRepository _loginableLinkedAccountRepository;
        /// <summary>
        /// GetTranslator looks this translator up by this value, so it must stay unique among the
        /// translators in BlotterTranslatorsMap.
        /// </summary>
        public override ProtoBlotterItemType ProtoItemType { get; } = ProtoBlotterItemType.PAYMENT_WITHDRAWAL;

        public override BlotterItemType[] DomainItemTypes { get; } = {
            BlotterItemType.PaymentWithdrawal
        };

        public BlotterWithdrawalEventTranslator(ILoginableLinkedAccountRepository cloudCredentialsRepository)
        {
            _loginableLinkedAccountRepository = cloudCredentialsRepository;
        }

        protected override async Task<IBlotterItem> TranslateAsync(ProtoBlotterItem protoBlotterItem, ProtoCSBlotterExecutionEvent protoPayload, IPublicCancellationToken cancellationToken)
        {
            ProtoDepositWithdraw depositWithdraw = protoPayload.DepositWithdraw;

            // Returning null means "no item". ProtoBlotterItemTranslator then either drops the
            // item or, in builds with test tools, replaces it with an unknown item.
            if (depositWithdraw == null)
            {
                return null;
            }

            // The account lookup is awaited before any amounts are computed. If it fails, no item
            // is built.
            var traderAccount = await _loginableLinkedAccountRepository.GetTraderAccountAsync(protoPayload.TraderLogin, cancellationToken);

            // Math.Abs makes the stored amount positive whatever sign Delta has. For example, a
            // converted delta of -150.00 becomes 150.00.
            decimal amount = Math.Abs(depositWithdraw.ToMoneyWithPrecision(depositWithdraw.Delta));
            // The balance keeps its sign and is converted with the same precision helper as the
            // delta.
            decimal balance = depositWithdraw.ToMoneyWithPrecision(depositWithdraw.Balance);
            // UtcItemTimestamp is read as milliseconds since the Unix epoch.
            DateTime resultDateTime = UnixTimeFormatHelper.GetDateTimeFromMilliseconds(protoBlotterItem.UtcItemTimestamp);

            return new WithdrawalBlotterItem(protoBlotterItem.ItemId,
                                             resultDateTime,
                                             protoBlotterItem.ItemType.ToString(),
                                             amount,
                                             depositWithdraw.ExternalNote,
                                             depositWithdraw.BalanceHistoryId,
                                             balance,
                                             traderAccount);
        }
    }
}
