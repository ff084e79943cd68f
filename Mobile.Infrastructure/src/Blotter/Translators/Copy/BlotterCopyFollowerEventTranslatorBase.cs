/*
 * Shared translation for events about investors who copy a strategy; each subclass supplies one
 * proto item type and its single domain type. The trader account for the payload's login is
 * fetched from the linked-account repository. The all-time TWRoi value is converted from the
 * server's percent form, and that rate goes to the ROI list translator together with the raw ROI
 * list. The resulting item carries the investor nickname, the FollowerLive flag, and the amount
 * and total invested funds as money with the payload's precision. It also holds both the ROI list
 * and the all-time rate.
 */
using System.Threading.Tasks;
using Core.Protobuf.Blotter;
using Core.Protobuf.Common.Extensions;
using Core.Tools.Cancellation;
using Core.Tools.Time;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.Repositories.Account;

namespace Mobile.Infrastructure.Blotter.Translators.Copy
{
    /// <summary>Events of investors who copy the user's strategy; the account is the strategy's.</summary>
    public abstract class BlotterCopyFollowerEventTranslatorBase : BlotterPayloadTranslatorBase<ProtoBlotterCopyFollowerItem>
    {
        private readonly ILoginableLinkedAccountRepository _loginableLinkedAccountRepository;
        private readonly IBlotterRoiListTranslator _blotterRoiListTranslator;

        protected BlotterCopyFollowerEventTranslatorBase(ILoginableLinkedAccountRepository loginableLinkedAccountRepository,
                                                         IBlotterRoiListTranslator blotterRoiListTranslator,
                                                         ProtoBlotterItemType protoItemType, BlotterItemType domainItemType)
        {
            _loginableLinkedAccountRepository = loginableLinkedAccountRepository;
            _blotterRoiListTranslator = blotterRoiListTranslator;
            ProtoItemType = protoItemType;
            DomainItemTypes = new[] { domainItemType };
        }

        public override ProtoBlotterItemType ProtoItemType { get; }

        public override BlotterItemType[] DomainItemTypes { get; }

        protected override async Task<IBlotterItem> TranslateAsync(ProtoBlotterItem protoBlotterItem, ProtoBlotterCopyFollowerItem payload, IPublicCancellationToken cancellationToken)
        {
            var traderAccount = await _loginableLinkedAccountRepository.GetTraderAccountAsync(payload.TraderLogin, cancellationToken);
            // The converted rate is computed once and used both as input to the ROI translation
            // and as a field of the item, so the two always agree.
            var allTimeTwroiRate = payload.AllTimeTWRoi.ToPercentFromServerPercent();
            var roi = await _blotterRoiListTranslator.Translate(payload.Roi, allTimeTwroiRate, cancellationToken);
            return new CopyFollowerBlotterItem(protoBlotterItem.ItemId, protoBlotterItem.UtcItemTimestamp.GetDateTimeFromMilliseconds(),
                protoBlotterItem.ItemType.ToString(), DomainItemTypes[0], payload.InvestorNickname, payload.FollowerLive,
                payload.ToMoneyWithPrecision(payload.Amount), payload.ToMoneyWithPrecision(payload.TotalInvestedFunds), roi,
                allTimeTwroiRate, traderAccount);
        }
    }
}
