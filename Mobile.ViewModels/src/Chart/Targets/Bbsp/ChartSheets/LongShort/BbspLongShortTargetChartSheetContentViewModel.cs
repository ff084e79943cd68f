/*
 * Provides the content of the long/short BBSP target sheet: a header, the settings view model, and
 * a trade view model fed by a trading data provider built from the target context. Activate and
 * Deactivate are passed on only to the trade view model. The content creates the data provider and
 * all three child view models, and it disposes each of them.
 */
using Core.Container;
using Mobile.Domain.Context;
using Mobile.Domain.Trading.Signals.Bbsp;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Targets.Bbsp.Shared.LongShort;
using Mobile.ViewModels.Chart.Targets.Bbsp.Trade.DataProvider;
using Mobile.ViewModels.Chart.Targets.Common.Context;
using Mobile.ViewModels.Chart.Targets.Common.Trade;
using Mobile.ViewModels.Chart.Targets.Common.Trade.DataProvider;
using Mobile.ViewModels.Services;

namespace Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets.LongShort
{
    public sealed class BbspLongShortTargetChartSheetContentViewModel
        : ViewModel, IBbspLongShortTargetChartSheetContentViewModel
    {
        private readonly ITargetTradingDataProvider _targetTradingDataProvider;

        public BbspLongShortTargetChartSheetContentViewModel(
            ISymbolContext symbolContext,
            ITargetContext<IBbspTarget> targetContext,
            ITargetTradeListener targetTradeListener,
            IFactory<ISymbolContext, ITargetContext<IBbspTarget>, IBbspLongShortTargetSheetHeaderViewModel>
                headerViewModelFactory,
            IFactory<IBbspTargetChartSheetSettingsViewModel> settingsViewModelFactory,
            ITargetTradeViewModelFactory targetTradeViewModelFactory,
            IBbspTargetTradingDataProviderFactory tradingDataProviderFactory)
        {
            HeaderViewModel = headerViewModelFactory.Create(symbolContext, targetContext);
            SettingsViewModel = settingsViewModelFactory.Create();

            _targetTradingDataProvider = tradingDataProviderFactory.Create(targetContext);
            // Trades run on tap (TapTradeMode.Instantly) and report to the owning sheet's
            // listener; the two strings are passed unchanged to the trade factory.
            TradeViewModel = targetTradeViewModelFactory.Create(symbolContext, _targetTradingDataProvider,
                targetTradeListener, TapTradeMode.Instantly, "target", "BBSP");
        }

        public IBbspLongShortTargetSheetHeaderViewModel HeaderViewModel { get; }
        public IBbspTargetChartSheetSettingsViewModel SettingsViewModel { get; }
        public ITargetTradeViewModel TradeViewModel { get; }

        /// <summary>
        /// The header and settings have no activation state here; only trading follows which sheet
        /// is selected.
        /// </summary>
        public void Activate()
        {
            TradeViewModel.Activate();
        }

        public void Deactivate()
        {
            TradeViewModel.Deactivate();
        }

        public void Dispose()
        {
            // Disposes everything the constructor created, starting with the data provider.
            _targetTradingDataProvider.Dispose();
            HeaderViewModel.Dispose();
            SettingsViewModel.Dispose();
            TradeViewModel.Dispose();
        }
    }
}
