/*
 * Produces the localized estimated-margin text for the current trade side. It shows the buy margin
 * when the side is Buy and the sell margin otherwise, with a dash when no expected margin is
 * available. The margin comes from an inner value source built from the symbol, stop-loss and size
 * contexts. Amounts are formatted with the deposit asset's name and digits. A culture change
 * invalidates the cached text.
 */
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Localization;
using Mobile.Domain.Trade;
using Mobile.Domain.Traders;
using Mobile.Domain.ValueSources;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.ValueSources.Profit;
using System;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin
{
    [Export(InstanceKind.MultiInstancePerCompositionContainer, typeof(ITradeSideAwareExpectedMarginDescriptionValueSource))]
    public partial class TradeSideAwareExpectedMarginDescriptionValueSource :
        ValueSourcePerDependency<string>,
        ITradeSideAwareExpectedMarginDescriptionValueSource,
        ICurrentCultureChangedListener,
        IDisposable
    {
        private readonly ICurrentCultureService _currentCultureService;
        private readonly IDepositAssetDigitsEagerValueSource _depositAssetDigitsEagerValueSource;
        private readonly IDepositAssetNameEagerValueSource _depositAssetNameEagerValueSource;

        private readonly IExpectedMarginInDepositAssetValueSourceFactory _expectedMarginInDepositAssetValueSourceFactory;
        private readonly IMoneyFormatter _moneyFormatter;
        private readonly ISizeContext _sizeContext;

        private readonly IStopLossContext _stopLossContext;
        private readonly ISymbolContext _symbolContext;

        private readonly IContext<TradeSide> _tradeSideContext;
        /// <summary>
        /// Replaced as a whole by RecreateExpectedMarginInDepositAssetValueSource.
        /// </summary>
        private IValueSourcePerDependency<ExpectedMargin?> _expectedMarginValueSource;

        public void OnCurrentCultureChanged()
        {
            Invalidate();
        }

        /// <summary>
        /// The old source is released before the new one is created and subscribed. Invalidate then
        /// makes the next read use the new source.
        /// </summary>
        private void RecreateExpectedMarginInDepositAssetValueSource()
        {
            UnsubscribeAndDisposeExpectedMarginValueSourceIfNeeded();
            _expectedMarginValueSource =
                _expectedMarginInDepositAssetValueSourceFactory.Create(_symbolContext, _stopLossContext, _sizeContext);
            SubscribeToValueSource();

            Invalidate();
        }

        protected override string CalculateValue()
        {
            var expectedMargin = _expectedMarginValueSource.Value;

            // Any side other than Buy shows the sell margin.
            if (_tradeSideContext.Value != TradeSide.Buy)
                return string.Format(
                    MobileStrings.Volume_EstSellMargin_0,
                    !expectedMargin.HasValue ? MobileStrings.Dash : Format(expectedMargin.Value.SellMargin));

            return string.Format(
                MobileStrings.Volume_EstBuyMargin_0,
                !expectedMargin.HasValue ? MobileStrings.Dash : Format(expectedMargin.Value.BuyMargin));
        }

        /// <summary>
        /// E.g. a margin of 12.5 is passed with the deposit asset's name and digit count, so
        /// precision follows the deposit asset.
        /// </summary>
        private string Format(decimal expectedMargin)
        {
            return _moneyFormatter.FormatWithPrecisionAndPrefixAsSign(
                expectedMargin,
                _depositAssetNameEagerValueSource.Value,
                _depositAssetDigitsEagerValueSource.Value);
        }
    }
}
