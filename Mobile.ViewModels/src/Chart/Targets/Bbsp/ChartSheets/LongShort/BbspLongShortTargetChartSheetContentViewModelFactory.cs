/*
 * Registered once per lifetime scope under the generic content factory interface for the
 * long/short content type. As a result, a BbspTargetChartSheetViewModel parameterised with that
 * content interface resolves to this factory. It holds the header, settings, trade and trading
 * data factories and gives them to each new content view model, together with the per-sheet symbol
 * context, target context and trade listener.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Trading.Signals.Bbsp;
using Mobile.ViewModels.Chart.Targets.Bbsp.Shared.LongShort;
using Mobile.ViewModels.Chart.Targets.Bbsp.Trade.DataProvider;
using Mobile.ViewModels.Chart.Targets.Common.Context;
using Mobile.ViewModels.Chart.Targets.Common.Trade;

namespace Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets.LongShort
{
    [Export(InstanceKind.SingleInstancePerLifetimeScope,
        new[] { typeof(IBbspTargetChartSheetContentViewModelFactory<IBbspLongShortTargetChartSheetContentViewModel>) })]
    public class BbspLongShortTargetChartSheetContentViewModelFactory :
        IBbspTargetChartSheetContentViewModelFactory<IBbspLongShortTargetChartSheetContentViewModel>
    {
        // The header factory takes both the symbol and the target context; each content instance
        // calls it once.
        private readonly IFactory<ISymbolContext, ITargetContext<IBbspTarget>, IBbspLongShortTargetSheetHeaderViewModel>
            _headerViewModelFactory;

        private readonly IFactory<IBbspTargetChartSheetSettingsViewModel> _settingsViewModelFactory;
        private readonly ITargetTradeViewModelFactory _targetTradeViewModelFactory;

        private readonly IBbspTargetTradingDataProviderFactory _tradingDataProviderFactory;


        public BbspLongShortTargetChartSheetContentViewModelFactory(
            IFactory<ISymbolContext, ITargetContext<IBbspTarget>, IBbspLongShortTargetSheetHeaderViewModel>
                headerViewModelFactory,
            IFactory<IBbspTargetChartSheetSettingsViewModel> settingsViewModelFactory,
            ITargetTradeViewModelFactory targetTradeViewModelFactory,
            IBbspTargetTradingDataProviderFactory tradingDataProviderFactory)
        {
            _headerViewModelFactory = headerViewModelFactory;
            _settingsViewModelFactory = settingsViewModelFactory;
            _targetTradeViewModelFactory = targetTradeViewModelFactory;
            _tradingDataProviderFactory = tradingDataProviderFactory;
        }

        // Each call returns a new instance. The listener is the owning sheet, so trades from this
        // content reach that sheet's OnTrade.
        public IBbspLongShortTargetChartSheetContentViewModel Create(ISymbolContext symbolContext,
            ITargetContext<IBbspTarget> targetContext, ITargetTradeListener targetTradeListener)
        {
            return new BbspLongShortTargetChartSheetContentViewModel(symbolContext, targetContext,
                targetTradeListener, _headerViewModelFactory, _settingsViewModelFactory, _targetTradeViewModelFactory,
                _tradingDataProviderFactory);
        }
    }
}
