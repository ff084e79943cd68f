/*
 * Base for the trade blotter translators. TranslateAsync resolves the trader account from the
 * payload's login, converts the size, side and timestamp, then hands them to the virtual Create.
 * Subclasses choose the proto and domain item types in the constructor. They may override Create
 * to build another item kind, as the position-modified base does, and ToPrice serves their
 * optional prices.
 */
using System;
using System.Threading.Tasks;
using Core.Protobuf.Blotter;
using Core.Protobuf.Common.Extensions;
using Core.Protobuf.Server.Common;
using Core.Tools.Cancellation;
using Core.Tools.Time;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.Blotter.Events.Trade;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Repositories.Account;
using Mobile.Domain.Traders;

namespace Mobile.Infrastructure.Blotter.Translators.Trade
{
    /// <summary>
    /// Looks up the event's account by the payload's trader login and builds the item; by default an
    /// order item of the translator's domain type.
    /// </summary>
    public abstract class BlotterTradeEventTranslatorBase : BlotterPayloadTranslatorBase<ProtoBlotterTradeItem>
    {
        private readonly ILoginableLinkedAccountRepository _loginableLinkedAccountRepository;

        protected BlotterTradeEventTranslatorBase(ILoginableLinkedAccountRepository loginableLinkedAccountRepository,
                                                  ProtoBlotterItemType protoItemType, BlotterItemType domainItemType)
        {
            _loginableLinkedAccountRepository = loginableLinkedAccountRepository;
            ProtoItemType = protoItemType;
            // There is always exactly one domain type per translator, and the default Create reads
            // it back as DomainItemTypes[0].
            DomainItemTypes = new[] { domainItemType };
        }

        public override ProtoBlotterItemType ProtoItemType { get; }

        public override BlotterItemType[] DomainItemTypes { get; }

        protected override async Task<IBlotterItem> TranslateAsync(ProtoBlotterItem protoBlotterItem, ProtoBlotterTradeItem payload, IPublicCancellationToken cancellationToken)
        {
            // Awaited before anything else, so the item is built only after the account lookup
            // completes; an exception from the lookup reaches the caller.
            var traderAccount = await _loginableLinkedAccountRepository.GetTraderAccountAsync(payload.TraderLogin, cancellationToken);
            // A spread-betting event carries a stake per point; the others a volume in cents.
            IBlotterSize size = payload.ShouldSerializeStake()
                ? new SpreadBettingBlotterSize(payload.Stake.ToMoneyFromCents())
                : new ContractForDifferenceBlotterSize(payload.Volume.ToMoneyFromCents(), payload.MeasurementUnits);
            // Any side other than Buy is mapped to Sell, including unexpected proto values.
            var tradeSide = payload.TradeSide == ProtoTradeSide.Buy ? TradeSide.Buy : TradeSide.Sell;
            // The proto timestamp is UTC milliseconds and is converted to a DateTime before Create
            // sees it.
            return Create(protoBlotterItem, protoBlotterItem.UtcItemTimestamp.GetDateTimeFromMilliseconds(), payload, tradeSide, size, traderAccount);
        }

        protected virtual IBlotterItem Create(ProtoBlotterItem protoBlotterItem, DateTime itemTime, ProtoBlotterTradeItem payload,
                                              TradeSide tradeSide, IBlotterSize size, ICIdTraderAccount traderAccount)
        {
            // The default item is an order item carrying the payload's error code and its
            // execution price, cast from double to decimal.
            return new OrderBlotterItem(protoBlotterItem.ItemId, itemTime, protoBlotterItem.ItemType.ToString(), DomainItemTypes[0],
                payload.OrderId, payload.PositionId, payload.SymbolName, tradeSide, size, (decimal) payload.ExecutionPrice,
                payload.ErrorCode, traderAccount);
        }

        /// <summary>
        /// Returns null when the proto field is unset, or else the double cast to decimal. The cast
        /// throws OverflowException for NaN, infinity or values outside decimal's range.
        /// </summary>
        protected static decimal? ToPrice(double value, bool isSpecified) => isSpecified ? (decimal) value : (decimal?) null;
    }
}
