/*
 * Provides the content of the neutral BBSP target sheet: prices, header and settings view models,
 * each built from the symbol and target contexts or, for settings, from no arguments. It has no
 * trade view model. Activate and Deactivate therefore do nothing, and changes to the selected
 * sheet leave this content unaffected.
 */
using Core.Container;
using Mobile.Domain.Context;
using Mobile.Domain.Trading.Signals.Bbsp;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Targets.Bbsp.Shared.Neutral;
using Mobile.ViewModels.Chart.Targets.Common.Context;

namespace Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets.Neutral
{
    public sealed class BbspNeutralTargetChartSheetContentViewModel : ViewModel,
        IBbspNeutralTargetChartSheetContentViewModel
    {
        public BbspNeutralTargetChartSheetContentViewModel(
            ISymbolContext symbolContext,
            ITargetContext<IBbspTarget> targetContext,
            IFactory<ISymbolContext, ITargetContext<IBbspTarget>, IBbspNeutralTargetPricesViewModel>
                pricesViewModelFactory,
            IFactory<ISymbolContext, ITargetContext<IBbspTarget>, IBbspNeutralTargetSheetHeaderViewModel>
                headerViewModelFactory,
            IFactory<IBbspTargetChartSheetSettingsViewModel> settingsViewModelFactory)
        {
            PricesViewModel = pricesViewModelFactory.Create(symbolContext, targetContext);
            HeaderViewModel = headerViewModelFactory.Create(symbolContext, targetContext);
            SettingsViewModel = settingsViewModelFactory.Create();
        }

        public IBbspNeutralTargetSheetHeaderViewModel HeaderViewModel { get; }
        public IBbspNeutralTargetPricesViewModel PricesViewModel { get; }
        public IBbspTargetChartSheetSettingsViewModel SettingsViewModel { get; }

        public void Activate()
        {
        }

        public void Deactivate()
        {
        }

        /// <summary>
        /// Disposes each of the three child view models the constructor created.
        /// </summary>
        public void Dispose()
        {
            PricesViewModel.Dispose();
            HeaderViewModel.Dispose();
            SettingsViewModel.Dispose();
        }
    }
}
