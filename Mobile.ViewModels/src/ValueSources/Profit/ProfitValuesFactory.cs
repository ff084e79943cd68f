/*
 * Builds value-source chains that compute a gross profit in the quote asset, convert it to the
 * deposit asset, and present it as formatted money or as a percentage of the account balance. The
 * live chain starts from PriceDistanceProfitValueSource and the pip-based chains from a
 * ConstantValueSource; both pass through ExchangedToDepositAssetValueSource before a formatting or
 * percentage wrapper. Each wrapper subscribes to the invalidation of the source it wraps and
 * invalidates itself in turn, so a price, size, side or readiness change travels outward to the
 * top of the chain. The formatting and percentage wrappers also dispose the source they wrap.
 */
using Core.Container.Attributes;
using Core.Tools.Threading;
using Mobile.Domain.Account;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Assets.DepositAsset;
using Mobile.Domain.Context;
using Mobile.Domain.Exchangers;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.Domain.Traders;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Instrumentation.Formatting;

namespace Mobile.ViewModels.ValueSources.Profit
{
    /// <summary>
    /// Gross profit of a protection or an order: in the quote asset it is the price distance times the
    /// volume, then it is exchanged to the deposit asset. Every call returns a new source that the caller
    /// owns.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IProfitValuesFactory))]
    public class ProfitValuesFactory : IProfitValuesFactory
    {
        private readonly IDepositAssetProvider _depositAssetProvider;
        private readonly IDepositDeferExchangerFactory _depositDeferExchangerFactory;
        private readonly IMoneyFormatter _moneyFormatter;
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;

        public ProfitValuesFactory(IDepositDeferExchangerFactory depositDeferExchangerFactory, IDepositAssetProvider depositAssetProvider,
            ITradingAccountInfoRepository tradingAccountInfoRepository, IMoneyFormatter moneyFormatter)
        {
            _depositDeferExchangerFactory = depositDeferExchangerFactory;
            _depositAssetProvider = depositAssetProvider;
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            _moneyFormatter = moneyFormatter;
        }

        /// <summary>
        /// Reads symbolContext.Value only once, so the exchanger stays tied to the quote asset of
        /// the symbol current at this call, and a later symbol change needs a new source. The
        /// returned source has not been started, so its text is null until StartCalculations runs.
        /// </summary>
        public IFormattedGrossProfitInDepositAssetValueSource GrossProfitInDepositAsset(ISymbolContext symbolContext, ISizeContext sizeContext,
            IValueSource<decimal?> estimatedPriceValueSource, IEntryPriceValueSource entryPriceValueSource, IContext<TradeSide> tradeSideContext)
        {
            // The contexts and price sources stay owned by the caller; this wrapper only
            // subscribes to them and unsubscribes on Dispose.
            var quoteProfit = new PriceDistanceProfitValueSource(sizeContext, estimatedPriceValueSource, entryPriceValueSource, tradeSideContext);
            var depositProfit = new ExchangedToDepositAssetValueSource(quoteProfit,
                _depositDeferExchangerFactory.CreateExchangerToDepositAssetFrom(symbolContext.Value.QuoteAsset));
            return new FormattedGrossProfitInDepositAssetValueSource(depositProfit, _depositAssetProvider, _moneyFormatter);
        }

        /// <summary>
        /// Example: 20 pips at pip size 0.0001 and volume 100000 give 200 in the quote asset; if
        /// that exchanges to 200 in the deposit asset and the balance is 4000, the value is 5.
        /// </summary>
        public IValueSourcePerDependency<decimal?> GrossProfitInBalancePercentage(ISymbol symbol, Size size, decimal pips)
        {
            return new BalancePercentageValueSource(GrossProfitInDepositAssetForPips(symbol, size, pips), _tradingAccountInfoRepository);
        }

        /// <summary>
        /// Builds its own percentage chain on each call, so it shares no sources with an earlier
        /// GrossProfitInBalancePercentage result for the same arguments.
        /// </summary>
        public IValueSourcePerDependency<string> GrossProfitInBalancePercentageAsString(ISymbol symbol, Size size, decimal pips)
        {
            return new FormatAsPercentsValueSource(GrossProfitInBalancePercentage(symbol, size, pips));
        }

        public IValueSourcePerDependency<string> GrossProfitInDepositAssetAsString(ISymbol symbol, Size size, decimal pips)
        {
            var source = new FormattedGrossProfitInDepositAssetValueSource(GrossProfitInDepositAssetForPips(symbol, size, pips),
                _depositAssetProvider, _moneyFormatter);
            // Started before it is returned, unlike the source from GrossProfitInDepositAsset, so
            // the first read already formats the exchanged pip profit.
            source.StartCalculations();
            return source;
        }

        private IValueSourcePerDependency<decimal?> GrossProfitInDepositAssetForPips(ISymbol symbol, Size size, decimal pips)
        {
            // Symbol, size and pips are read once into a constant, so only the exchange step can
            // change the result later. Example: 15 pips at pip size 0.01 and volume 1000 give 150
            // quote units.
            var quoteProfit = new ConstantValueSource<decimal?>(pips * symbol.DigitsInfo.PipSize * size.Volume);
            return new ExchangedToDepositAssetValueSource(quoteProfit, _depositDeferExchangerFactory.CreateExchangerToDepositAssetFrom(symbol.QuoteAsset));
        }

        /// <summary>
        /// (estimated price - entry price) x volume, negated for a sell; null while a price is unknown.
        /// </summary>
        private sealed class PriceDistanceProfitValueSource : ValueSourcePerDependency<decimal?>
        {
            private readonly IValueSource<decimal?> _estimatedPriceValueSource;
            private readonly IEntryPriceValueSource _entryPriceValueSource;
            private readonly ISizeContext _sizeContext;
            private readonly IContext<TradeSide> _tradeSideContext;

            public PriceDistanceProfitValueSource(ISizeContext sizeContext, IValueSource<decimal?> estimatedPriceValueSource,
                IEntryPriceValueSource entryPriceValueSource, IContext<TradeSide> tradeSideContext)
            {
                _sizeContext = sizeContext;
                _estimatedPriceValueSource = estimatedPriceValueSource;
                _entryPriceValueSource = entryPriceValueSource;
                _tradeSideContext = tradeSideContext;

                // Subscriptions start in the constructor and are removed one for one in Dispose; a
                // new input needs both, or its publisher keeps this source referenced after it is
                // dropped.
                _sizeContext.ValueChanged += Invalidate;
                _estimatedPriceValueSource.Invalidated += Invalidate;
                _entryPriceValueSource.Invalidated += Invalidate;
                _tradeSideContext.ValueChanged += Invalidate;
            }

            protected override decimal? CalculateValue()
            {
                var estimatedPrice = _estimatedPriceValueSource.Value;
                var entryPrice = _entryPriceValueSource.Value;
                // Any missing input, an unset size included, gives null instead of a partial
                // product.
                if (estimatedPrice == null || entryPrice == null || _sizeContext.Value == null)
                {
                    return null;
                }

                // Example: estimated 1.1050, entry 1.1000 and volume 10000 give 50 for a buy and
                // -50 for a sell.
                var profit = (estimatedPrice.Value - entryPrice.Value) * _sizeContext.Value.Volume;
                // Every side other than TradeSide.Buy takes the negated value.
                return _tradeSideContext.Value == TradeSide.Buy ? profit : -profit;
            }

            public override void Dispose()
            {
                _sizeContext.ValueChanged -= Invalidate;
                _estimatedPriceValueSource.Invalidated -= Invalidate;
                _entryPriceValueSource.Invalidated -= Invalidate;
                _tradeSideContext.ValueChanged -= Invalidate;
                base.Dispose();
            }
        }

        /// <summary>
        /// The profit as a percentage of the balance; null while either is unknown or the balance is 0.
        /// </summary>
        private sealed class BalancePercentageValueSource : ValueSourcePerDependency<decimal?>
        {
            private readonly IValueSourcePerDependency<decimal?> _profitValueSource;
            private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;

            public BalancePercentageValueSource(IValueSourcePerDependency<decimal?> profitValueSource,
                ITradingAccountInfoRepository tradingAccountInfoRepository)
            {
                _profitValueSource = profitValueSource;
                _tradingAccountInfoRepository = tradingAccountInfoRepository;
                _profitValueSource.Invalidated += Invalidate;
                _tradingAccountInfoRepository.IsReadyChanged += Invalidate;
            }

            protected override decimal? CalculateValue()
            {
                var profit = _profitValueSource.Value;
                // IsReady is checked before TradingAccountInfo is read, so the balance is only
                // touched once the repository reports it ready.
                if (profit == null || !_tradingAccountInfoRepository.IsReady)
                {
                    return null;
                }

                var balance = _tradingAccountInfoRepository.TradingAccountInfo.Balance;
                // Decimal division by zero throws DivideByZeroException, hence the explicit check.
                // Example: a profit of 50 on a balance of 2000 gives 50 / 2000 * 100 = 2.5.
                return balance == 0 ? (decimal?)null : profit.Value / balance * 100;
            }

            /// <summary>
            /// Also disposes the wrapped profit source, which this wrapper owns once constructed.
            /// </summary>
            public override void Dispose()
            {
                _profitValueSource.Invalidated -= Invalidate;
                _tradingAccountInfoRepository.IsReadyChanged -= Invalidate;
                _profitValueSource.Dispose();
                base.Dispose();
            }
        }

        /// <summary>
        /// The profit formatted with sign and deposit asset; recalculated only between StartCalculations and
        /// StopCalculations, otherwise it keeps its last text.
        /// </summary>
        private sealed class FormattedGrossProfitInDepositAssetValueSource : ValueSourcePerDependency<string>,
            IFormattedGrossProfitInDepositAssetValueSource
        {
            private readonly IDepositAssetProvider _depositAssetProvider;
            private readonly IMoneyFormatter _moneyFormatter;
            private readonly IValueSourcePerDependency<decimal?> _profitValueSource;
            /// <summary>
            /// False from construction, so a fresh source reports null until it is started.
            /// </summary>
            private bool _isCalculating;
            /// <summary>
            /// Text from the last calculation while running; returned unchanged while stopped.
            /// </summary>
            private string _lastValue;

            public FormattedGrossProfitInDepositAssetValueSource(IValueSourcePerDependency<decimal?> profitValueSource,
                IDepositAssetProvider depositAssetProvider, IMoneyFormatter moneyFormatter)
            {
                _profitValueSource = profitValueSource;
                _depositAssetProvider = depositAssetProvider;
                _moneyFormatter = moneyFormatter;
                _profitValueSource.Invalidated += OnInputChanged;
                _depositAssetProvider.IsReadyChanged += OnInputChanged;
            }

            /// <summary>
            /// The forced Invalidate recalculates at once, picking up input changes that
            /// OnInputChanged dropped while stopped.
            /// </summary>
            public void StartCalculations()
            {
                _isCalculating = true;
                Invalidate();
            }

            /// <summary>
            /// Does not invalidate, so the current text stays and later input changes are ignored
            /// until the next StartCalculations.
            /// </summary>
            public void StopCalculations()
            {
                _isCalculating = false;
            }

            protected override string CalculateValue()
            {
                if (!_isCalculating)
                {
                    return _lastValue;
                }

                var profit = _profitValueSource.Value;
                // Null when the profit is unknown or the deposit asset is not ready yet; the
                // asset's display name and digit count are read only after IsReady has been
                // checked.
                _lastValue = profit == null || !_depositAssetProvider.IsReady
                    ? null
                    : _moneyFormatter.FormatWithPrecisionAndPrefixAsSign(profit.Value, _depositAssetProvider.DepositAsset.DisplayName,
                        _depositAssetProvider.DepositAsset.Info.Digits);
                return _lastValue;
            }

            /// <summary>
            /// Drops invalidations while stopped, so listeners of this source are not told of
            /// values it would not recalculate.
            /// </summary>
            private void OnInputChanged()
            {
                if (_isCalculating)
                {
                    Invalidate();
                }
            }

            /// <summary>
            /// Unsubscribes before disposing the wrapped source it owns, so no late invalidation
            /// reaches a disposed wrapper.
            /// </summary>
            public override void Dispose()
            {
                _profitValueSource.Invalidated -= OnInputChanged;
                _depositAssetProvider.IsReadyChanged -= OnInputChanged;
                _profitValueSource.Dispose();
                base.Dispose();
            }
        }
    }
}
