/*
 * Computes the gross profit, in the deposit asset, of closing at a protection's price, as a
 * nullable value that is recalculated after invalidation. Invalidation comes from the protection
 * price source, from changes in deposit asset readiness and from changes of the currency
 * exchanger. The exchanger, from the symbol's quote asset to the deposit asset, is created on the
 * first calculation that has a ready deposit asset and is reused after that. The result is null
 * when the deposit asset is not ready, the exchanger cannot exchange, no rate is known or no price
 * is available.
 */
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Assets.DepositAsset;
using Mobile.Domain.Extensions;
using Mobile.Domain.Protection;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Exchangers;
using Mobile.Domain.Symbols.Exchangers.Defer;
using Mobile.Domain.Trade.Calculations;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Chart.Trades.Positions.Protection
{
    public class PendingOrderGrossProfitValueSource :
        ValueSourcePerDependency<decimal?>,
        IProtectionGrossProfitValueSource,
        IDeferExchangerChangedListener,
        IIsReadyChangedListener
    {
        private readonly IDeferExchangerFactory _deferExchangerFactory;
        private readonly IDepositAssetProvider _depositAssetProvider;
        private readonly IProfitCalculationService _profitCalculationService;
        private readonly IProtection _protection;
        private readonly IProtectionPriceValueSource _protectionPriceValueSource;
        /// <summary>
        /// Stays null until CreateDeferExchanger runs inside CalculateValue, and is then kept for
        /// the lifetime of this source.
        /// </summary>
        private IDeferExchanger _deferExchanger;

        public PendingOrderGrossProfitValueSource(IProtection protection, IProfitCalculationService profitCalculationService,
            IProtectionPriceValueSource protectionPriceValueSource, IDeferExchangerFactory deferExchangerFactory,
            IDepositAssetProvider depositAssetProvider)
        {
            _protection = protection;
            _profitCalculationService = profitCalculationService;
            _protectionPriceValueSource = protectionPriceValueSource;
            _deferExchangerFactory = deferExchangerFactory;
            _depositAssetProvider = depositAssetProvider;
            _protectionPriceValueSource.Invalidated += ProtectionPriceValueSourceOnInvalidated;
            _depositAssetProvider.IsReadyChangedEvent.AddListener(this);
        }

        public override void Dispose()
        {
            _protectionPriceValueSource.Invalidated -= ProtectionPriceValueSourceOnInvalidated;
            _depositAssetProvider.IsReadyChangedEvent.RemoveListener(this);
            // Null-conditional, because the exchanger exists only if a value was calculated at
            // least once with a ready deposit asset.
            _deferExchanger?.ChangedEvent.RemoveListener(this);
            base.Dispose();
        }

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
            if (_depositAssetProvider.IsNotReady())
            {
                return null;
            }

            var depositAsset = _depositAssetProvider.DepositAsset;

            // The first calculation creates the exchanger and subscribes to it; later ones reuse
            // it.
            var deferExchanger = _deferExchanger ?? CreateDeferExchanger(depositAsset);

            if (!deferExchanger.CanExchange)
            {
                return null;
            }

            var rate = deferExchanger.ExchangeRate;

            // Prefers the protection's saved price and falls back to the value source; it is used
            // only to decide whether to return null.
            var maybeProtectionPrice = _protection.ProtectionPrice ?? (decimal?)_protectionPriceValueSource.Value;

            if (!maybeProtectionPrice.HasValue || !rate.HasValue)
            {
                return null;
            }

            rate = deferExchanger.ExchangeRate;

            var quoteToDepositAssetConversionRate = rate.Value;

            // The profit itself uses the value source's price, so a null value there gives null
            // even when the protection has a saved price.
            var protectionPrice = _protectionPriceValueSource.Value;

            if (protectionPrice == null)
            {
                return null;
            }

            // The quote-to-deposit rate converts the result, and the deposit asset's digits and
            // the symbol's pip position are passed through for rounding and pip handling.
            return _profitCalculationService.CalculateGrossProfitInDepositAsset(_protection.TradeSide,
                                                                                (decimal)protectionPrice.Value,
                                                                                _protection.EntryPrice,
                                                                                _protection.Size,
                                                                                quoteToDepositAssetConversionRate,
                                                                                depositAsset.Info.Digits,
                                                                                _protection.Symbol.DigitsInfo.PipPosition);
        }

        private IDeferExchanger CreateDeferExchanger(IAsset depositAsset)
        {
            _deferExchanger = _deferExchangerFactory.CreateExchanger(_protection.Symbol.QuoteAsset, depositAsset);
            // Registers this instance so that exchanger changes reach OnDeferExchangerChanged and
            // invalidate the profit.
            _deferExchanger.ChangedEvent.AddListener(this, true);
            return _deferExchanger;
        }
    }
}
