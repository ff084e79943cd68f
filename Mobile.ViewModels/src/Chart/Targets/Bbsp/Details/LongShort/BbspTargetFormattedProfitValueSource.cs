/*
 * Builds the one-line text for a BBSP target's profit: label, target price, pips and gross profit
 * in the deposit asset. A variable value source holds the target price and is handed to a profit
 * source created with a positive profit sign, so target changes and updates reach it through
 * SetValue. The profit source's Invalidated event and the deposit provider's readiness changes
 * both invalidate this source. Dispose removes the same four handlers, disposes the profit source
 * when it is disposable, then calls the base.
 */
using System.ComponentModel;
using Mobile.Domain.Context;
using Mobile.Domain.Symbols;
using Mobile.Domain.Trading.Signals.Bbsp;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Chart.Targets.Common.Context;
using Mobile.ViewModels.Chart.Targets.Common.ValueSources;
using Mobile.Domain.Assets.DepositAsset;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.Chart.Services;

namespace Mobile.ViewModels.Chart.Targets.Bbsp.Details.LongShort
{
    public interface IBbspTargetFormattedProfitValueSource : IValueSourcePerDependency<string>
    {
    }

    public partial class BbspTargetFormattedProfitValueSource : ValueSourcePerDependency<string>, IBbspTargetFormattedProfitValueSource
    {
        /// <summary>
        /// Fills as label, target price, formatted pips, formatted gross profit; a 1.2345 target
        /// reads "Target 1.2345 | pips | money".
        /// </summary>
        public const string ValueFormat = "{0} {1} | {2} | {3}"; 
    
        private readonly IDepositAssetProvider _depositAssetProvider;
        private readonly IMoneyFormatter _moneyFormatter;
        private readonly IPipsFormatService _pipsFormatService;
        private readonly ITargetProfitValueSource _profitValueSource;

        private readonly ISymbolContext _symbolContext;
        private readonly ITargetContext<IBbspTarget> _targetContext;
        private readonly IVariableValueSource<decimal?> _targetPriceValueSource;

        public BbspTargetFormattedProfitValueSource(ISymbolContext symbolContext,
            ITargetContext<IBbspTarget> targetContext,
            ISizeContext sizeContext,
            Common.Trade.DataProvider.ITargetTradingDataProvider targetTradingDataProvider,
            ITargetProfitValueSourceFactory targetProfitValueSourceFactory,
            IPipsFormatService pipsFormatService,
            IVariableValueSourceFactory variableValueSourceFactory,
            IMoneyFormatter moneyFormatter,
            IDepositAssetProvider depositAssetProvider)
        {
            _symbolContext = symbolContext;
            _targetContext = targetContext;
            _pipsFormatService = pipsFormatService;
            _moneyFormatter = moneyFormatter;
            _depositAssetProvider = depositAssetProvider;
            // Seeded with the current target price, or null when the target or its data is
            // missing. This same instance is passed to the profit source below, so later SetValue
            // calls change the price it reads.
            _targetPriceValueSource = variableValueSourceFactory.Create(_targetContext.Target?.Data?.Target);
            _profitValueSource = targetProfitValueSourceFactory.Create(symbolContext, sizeContext, targetTradingDataProvider,
                _targetPriceValueSource, TradingCentral.ProfitSign.Positive);

            // Both events only push a new price into _targetPriceValueSource and do not invalidate
            // this source directly. A refresh then relies on _profitValueSource raising
            // Invalidated.
            _targetContext.TargetChanged += OnTargetChangedOrUpdated;
            _targetContext.TargetUpdated += OnTargetChangedOrUpdated;
            _profitValueSource.Invalidated += Invalidate;
            _depositAssetProvider.IsReadyChanged += Invalidate;
        }

        /// <summary>
        /// The handlers come off before the profit source is disposed, so no Invalidate arrives
        /// during teardown.
        /// </summary>
        public override void Dispose()
        {
            _targetContext.TargetChanged -= OnTargetChangedOrUpdated;
            _targetContext.TargetUpdated -= OnTargetChangedOrUpdated;
            _profitValueSource.Invalidated -= Invalidate;
            _depositAssetProvider.IsReadyChanged -= Invalidate;
            (_profitValueSource as System.IDisposable)?.Dispose();
            base.Dispose();
        }

        /// <summary>
        /// Returns null, meaning no text, until the profit, the target price and a ready deposit
        /// asset are all present.
        /// </summary>
        protected override string CalculateValue()
        {
            // The profit is checked first. Without it, the target price and the deposit asset are
            // never read.
            if (!_profitValueSource.Value.HasValue)
            {
                return null;
            }

            TargetProfit profit = _profitValueSource.Value.Value;

            // Read again from the context rather than from _targetPriceValueSource. After every
            // TargetChanged or TargetUpdated both hold the same value.
            decimal? targetPrice = _targetContext.Target?.Data?.Target;
            if (!targetPrice.HasValue)
            {
                return null;
            }

            // The deposit asset's display name is read below, so the text waits until the provider
            // is ready.
            if (!_depositAssetProvider.IsReady)
            {
                return null;
            }

            // Pips are formatted with the current symbol's digits info. The money text is prefixed
            // with the deposit asset's display name.
            string formattedValue = _pipsFormatService
                .FormatPipsWithTitle(_symbolContext.Value.DigitsInfo, profit.Pips);
            string formattedGrossProfit =
                _moneyFormatter.FormatWithPrefixAsText(profit.Gross, _depositAssetProvider.DepositAsset.DisplayName);

            // The target price goes through string.Format unchanged, so it uses the current
            // culture and the decimal's own scale.
            return string.Format(ValueFormat, "Target", targetPrice.Value, formattedValue, formattedGrossProfit);
        }

        private void OnTargetChangedOrUpdated()
        {
            // Null when the target or its data is missing.
            _targetPriceValueSource.SetValue(_targetContext.Target?.Data?.Target);
        }
    }
}
