/*
 * Computes the gross profit in the deposit currency for a position's protection line, using the
 * price currently held by the protection price value source. The constructor subscribes to three
 * inputs: that price source, the deposit asset provider's ready status and the position's defer
 * exchanger when it has one. Each of them calls Invalidate, and Dispose removes the same three
 * subscriptions before disposing the base. CalculateValue checks its inputs in a fixed order
 * (deposit asset, line price, conversion rate) and returns null at the first one that is missing.
 */
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Assets.DepositAsset;
using Mobile.Domain.Extensions;
using Mobile.Domain.Protection;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Exchangers.Defer;
using Mobile.Domain.Trade.Calculations;
using Mobile.Domain.Trading.Positions;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Chart.Trades.Positions.Protection
{
    /// <summary>
    /// Gross profit in the deposit currency that a position's stop-loss or take-profit line would
    /// lock in at the line's current price. The value is null while the deposit asset, the price or
    /// the conversion rate is unavailable.
    /// </summary>
    public class PositionGrossProfitValueSource :
        ValueSourcePerDependency<decimal?>,
        IProtectionGrossProfitValueSource,
        IDeferExchangerChangedListener,
        IIsReadyChangedListener
    {
        private readonly IDepositAssetProvider _depositAssetProvider;
        /// <summary>
        /// Cached from the protection in the constructor. It is used only for the exchanger
        /// subscription and its removal; CalculateValue reads the position through
        /// _positionProtection instead.
        /// </summary>
        private readonly IPosition _position;
        private readonly IPositionProtection _positionProtection;
        private readonly IProfitCalculationService _profitCalculationService;
        private readonly IProtectionPriceValueSource _protectionPriceValueSource;

        public PositionGrossProfitValueSource(IPositionProtection positionProtection, IProfitCalculationService profitCalculationService,
            IProtectionPriceValueSource protectionPriceValueSource, IDepositAssetProvider depositAssetProvider)
        {
            _positionProtection = positionProtection;
            _position = positionProtection.Position;
            _profitCalculationService = profitCalculationService;
            _protectionPriceValueSource = protectionPriceValueSource;
            _depositAssetProvider = depositAssetProvider;
            _protectionPriceValueSource.Invalidated += ProtectionPriceValueSourceOnInvalidated;
            _depositAssetProvider.IsReadyChangedEvent.AddListener(this);
            // The null-conditional skips the subscription for a position without a defer
            // exchanger. In that case a rate change leads to a new value only when one of the
            // other two inputs invalidates it.
            _position.DeferExchanger?.ChangedEvent.AddListener(this);
        }

        public override void Dispose()
        {
            _protectionPriceValueSource.Invalidated -= ProtectionPriceValueSourceOnInvalidated;
            _depositAssetProvider.IsReadyChangedEvent.RemoveListener(this);
            // DeferExchanger is read again here rather than cached, so the listener is removed
            // from whatever exchanger the position holds at disposal.
            _position.DeferExchanger?.ChangedEvent.RemoveListener(this);
            base.Dispose();
        }

        /// <summary>
        /// All three handlers ignore their arguments and call Invalidate, so any change to the
        /// exchanger, ready status or line price is treated the same way.
        /// </summary>
        public void OnDeferExchangerChanged(IDeferExchanger deferExchanger)
        {
            Invalidate();
        }

        public void OnIsReadyChanged(IReadyStatusProvider sender)
        {
            Invalidate();
        }

        private void ProtectionPriceValueSourceOnInvalidated()
        {
            Invalidate();
        }

        protected override decimal? CalculateValue()
        {
            var depositAsset = TryGetDepositAsset();

            // A provider that is not ready gives null here, so no profit is computed before the
            // deposit asset and its digits are known.
            if (depositAsset == null)
            {
                return null;
            }

            // The line price is checked before the rate is requested, so no conversion lookup
            // happens while the line has no price.
            if (_protectionPriceValueSource.Value == null)
            {
                return null;
            }

            // Converts from the symbol's quote currency into the deposit currency. The rate is
            // null while none is available.
            var quoteToDepositAssetConversionRate = _positionProtection.Position.GetQuoteToDepositConversionRate();

            if (quoteToDepositAssetConversionRate == null)
            {
                return null;
            }

            // Uses the position's side, entry price, size and pip position, with the line's
            // current price as the exit price.
            return _profitCalculationService.CalculateGrossProfitInDepositAsset(_positionProtection.Position.TradeSide,
                                                                                (decimal)_protectionPriceValueSource.Value.Value,
                                                                                _positionProtection.Position.EntryPrice,
                                                                                _positionProtection.Position.Size,
                                                                                quoteToDepositAssetConversionRate.Value,
                                                                                depositAsset.Info.Digits,
                                                                                _positionProtection.Position.SymbolPipPosition);
        }

        /// <summary>
        /// Returns null instead of reading DepositAsset while the provider reports it is not ready.
        /// </summary>
        private IAsset TryGetDepositAsset()
        {
            return _depositAssetProvider.IsNotReady()
                ? null
                : _depositAssetProvider.DepositAsset;
        }
    }
}
