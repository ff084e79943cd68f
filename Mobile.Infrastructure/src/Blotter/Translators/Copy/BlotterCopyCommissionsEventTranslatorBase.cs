/*
 * Shared translation for copy commission events; each subclass fixes one proto item type and the
 * single domain item type it maps to. Translation first awaits the trader account for the
 * payload's login. It then builds a commissions item whose amount, balance and both fees are
 * converted to money using the payload's own precision, and which carries the transaction IDs and
 * the strategy provider name.
 */
using System.Threading.Tasks;
using Core.Protobuf.Blotter;
using Core.Protobuf.Common.Extensions;
using Core.Tools.Cancellation;
using Core.Tools.Time;
using Mobile.Domain.Blotter.Events;

namespace Mobile.Infrastructure.Blotter.Translators.Copy
{
    public abstract class BlotterCopyCommissionsEventTranslatorBase : BlotterPayloadTranslatorBase<ProtoBlotterCopyCommissionItem>
    {
        private readonly IGetTraderAccountService _getTraderAccountService;

        protected BlotterCopyCommissionsEventTranslatorBase(IGetTraderAccountService getTraderAccountService,
                                                            ProtoBlotterItemType protoItemType, BlotterItemType domainItemType)
        {
            _getTraderAccountService = getTraderAccountService;
            ProtoItemType = protoItemType;
            // Exactly one domain type is stored, and TranslateAsync reads it back as
            // DomainItemTypes[0], so the built item's type always matches the one this translator
            // registers.
            DomainItemTypes = new[] { domainItemType };
        }

        public override ProtoBlotterItemType ProtoItemType { get; }

        public override BlotterItemType[] DomainItemTypes { get; }

        protected override async Task<IBlotterItem> TranslateAsync(ProtoBlotterItem protoBlotterItem, ProtoBlotterCopyCommissionItem payload, IPublicCancellationToken cancellationToken)
        {
            var traderAccount = await _getTraderAccountService.GetAsync(payload.TraderLogin, cancellationToken);
            return new CopyCommissionsBlotterItem(protoBlotterItem.ItemId, protoBlotterItem.UtcItemTimestamp.GetDateTimeFromMilliseconds(),
                protoBlotterItem.ItemType.ToString(), DomainItemTypes[0], payload.ToMoneyWithPrecision(payload.Amount),
                payload.ToMoneyWithPrecision(payload.Balance), payload.ToMoneyWithPrecision(payload.ManagementFee),
                payload.ToMoneyWithPrecision(payload.PerformanceFee), payload.TransactionIds, payload.StrategyProviderName, traderAccount);
        }
    }
}
