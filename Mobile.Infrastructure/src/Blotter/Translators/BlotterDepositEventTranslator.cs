/*
 * Converts a blotter execution event into a DepositBlotterItem. It reads the event's
 * deposit/withdraw section, resolves the trader account by login through the linked-account
 * repository, and converts the delta and balance amounts. Events without a deposit/withdraw
 * section yield null instead of an item.
 */
using System;
using System.Threading.Tasks;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.Repositories.Account;
using Core.Protobuf.Blotter;
using Core.Protobuf.Common.Extensions;
using Core.Protobuf.Server.Common;
using Core.Tools.Cancellation;
using Core.Tools.Time;

namespace Mobile.Infrastructure.Blotter.Translators
{
    public class BlotterDepositEventTranslator : BlotterPayloadTranslatorBase<ProtoCSBlotterExecutionEvent>
    {
        private readonly ILoginableLinkedAccountRepository _loginableLinkedAccountRepository;

        public override ProtoBlotterItemType ProtoItemType { get; } = ProtoBlotterItemType.Deposit;

        public override BlotterItemType[] DomainItemTypes { get; } = { BlotterItemType.Deposit };

        public BlotterDepositEventTranslator(ILoginableLinkedAccountRepository cloudCredentialsRepository)
        {
            _loginableLinkedAccountRepository = cloudCredentialsRepository;
        }

        protected override async Task<IBlotterItem> TranslateAsync(ProtoBlotterItem protoBlotterItem,
                                                                   ProtoCSBlotterExecutionEvent protoPayload,
                                                                   IPublicCancellationToken cancellationToken)
        {
            var depositWithdraw = protoPayload.DepositWithdraw;
            // This check comes before the repository call, so no account lookup happens for an
            // event that has no deposit data. Callers must tolerate a null result.
            if (depositWithdraw == null)
            {
                return null;
            }

            var traderAccount = await _loginableLinkedAccountRepository.GetTraderAccountAsync(protoPayload.TraderLogin, cancellationToken);
            // Both amounts are converted by the depositWithdraw message itself, so the precision
            // it carries is applied to Delta and Balance alike.
            var delta = depositWithdraw.ToMoneyWithPrecision(depositWithdraw.Delta);
            var balance = depositWithdraw.ToMoneyWithPrecision(depositWithdraw.Balance);
            var itemInstant = UnixTimeFormatHelper.GetDateTimeFromMilliseconds(protoBlotterItem.UtcItemTimestamp);
            return new DepositBlotterItem(
                protoBlotterItem.ItemId,
                itemInstant,
                protoBlotterItem.ItemType.ToString(),
                delta,
                depositWithdraw.ExternalNote,
                depositWithdraw.BalanceHistoryId,
                balance,
                traderAccount);
        }
    }
}
