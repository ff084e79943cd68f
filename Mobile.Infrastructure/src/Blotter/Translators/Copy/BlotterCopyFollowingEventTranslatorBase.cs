/*
 * Shared translation for events about the user's own copy investments; each subclass fixes one
 * proto item type and its single domain type. The trader account is fetched by the payload's login
 * through the trader account service, and the all-time TWRoi value is converted from server
 * percent. ROI points are translated only when a ROI list translator was supplied; otherwise an
 * empty array is used. The built item carries the strategy provider's name and id, the investment
 * as money with the payload's precision, the deposit currency and the account.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Protobuf.Blotter;
using Core.Protobuf.Common.Extensions;
using Core.Tools.Cancellation;
using Core.Tools.Time;
using Mobile.Domain.Blotter.Events;

namespace Mobile.Infrastructure.Blotter.Translators.Copy
{
    /// <summary>
    /// Events of the user's own investments. Without a ROI translator (a new investment) the item has
    /// no ROI points.
    /// </summary>
    public abstract class BlotterCopyFollowingEventTranslatorBase : BlotterPayloadTranslatorBase<ProtoBlotterCopyFollowingItem>
    {
        private readonly IGetTraderAccountService _getTraderAccountService;
        private readonly IBlotterRoiListTranslator _blotterRoiListTranslator;

        protected BlotterCopyFollowingEventTranslatorBase(IGetTraderAccountService getTraderAccountService, IBlotterRoiListTranslator blotterRoiListTranslator,
                                                          ProtoBlotterItemType protoItemType, BlotterItemType domainItemType)
        {
            _getTraderAccountService = getTraderAccountService;
            _blotterRoiListTranslator = blotterRoiListTranslator;
            ProtoItemType = protoItemType;
            DomainItemTypes = new[] { domainItemType };
        }

        public override ProtoBlotterItemType ProtoItemType { get; }

        public override BlotterItemType[] DomainItemTypes { get; }

        protected override async Task<IBlotterItem> TranslateAsync(ProtoBlotterItem protoBlotterItem, ProtoBlotterCopyFollowingItem payload, IPublicCancellationToken cancellationToken)
        {
            var traderAccount = await _getTraderAccountService.GetAsync(payload.TraderLogin, cancellationToken);
            var allTimeTwroiRate = payload.AllTimeTWRoi.ToPercentFromServerPercent();
            // A null translator is a valid configuration here, and the created-event subclass
            // passes one. In that case the payload's ROI list is ignored, and the item gets the
            // shared empty array without any allocation.
            IReadOnlyList<Mobile.Domain.Copy.Roi.Roi> roi = _blotterRoiListTranslator == null
                ? Array.Empty<Mobile.Domain.Copy.Roi.Roi>()
                : await _blotterRoiListTranslator.Translate(payload.Roi, allTimeTwroiRate, cancellationToken);
            return new CopyFollowingBlotterItem(protoBlotterItem.ItemId, protoBlotterItem.UtcItemTimestamp.GetDateTimeFromMilliseconds(),
                protoBlotterItem.ItemType.ToString(), DomainItemTypes[0], payload.StrategyProviderName, payload.StrategyProviderId, roi,
                allTimeTwroiRate, payload.ToMoneyWithPrecision(payload.Investment), payload.DepositCurrency, traderAccount);
        }
    }
}
