/*
 * Declares the factory for IChartSheetViewModel, which builds the sheet host from the screen it
 * may close and the shared chart contexts, services and repositories.
 */
using Mobile.AlgoModel.Chart;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.Domain.Chart;
using Mobile.Domain.Context;
using Mobile.Domain.Drawings;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet.DrawingDetails;
using Mobile.ViewModels.Chart.IndicatorList.Menu;
using Mobile.ViewModels.Chart.PriceAlerts;
using Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets;
using Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets.LongShort;
using Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets.Neutral;
using Mobile.ViewModels.Chart.Targets.TradingCentral.ChartSheet;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Navigation.CloseScreen;
using Mobile.ViewModels.Symbols.Trade;

namespace Mobile.ViewModels.Chart.FullScreenChart
{
  /// <summary>
  /// After the first parameter, Create takes the same six parameters as
  /// IChartToolsPanelViewModelFactory.Create, in the same order. The result still needs Initialize
  /// before its sheets are used.
  /// </summary>
  public interface IChartSheetViewModelFactory
  {
    /// <summary>
    /// navigatableViewModelToClose is the screen the sheets may close, for example after a trade
    /// from the symbol sheet.
    /// </summary>
    IChartSheetViewModel Create(INavigatableViewModel navigatableViewModelToClose,
        IThreadSafeChartContext threadSafeChartContext,
        IMainThreadIndicatorService mainThreadIndicatorService,
        IMainThreadDrawingRepository mainThreadDrawingRepository,
        IChartFramePeriodContext chartFramePeriodContext,
        IChartJsonContext chartJsonContext,
        ISymbolContext symbolContext);
  }
}
