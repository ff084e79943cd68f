/*
 * Declares the sheet host of the full-screen chart. It exposes one view model per sheet, a
 * nullable SelectedSheet of the same type as IThreadSafeChartContext.SelectedSheetContext, and a
 * HideCommand. Instances come from IChartSheetViewModelFactory.Create and still need Initialize
 * with the screen's FullScreenChartViewModelParameters before use.
 */
using System;
using Core.Binding.Core;
using Mobile.AlgoModel.Chart;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.Domain.Chart;
using Mobile.Domain.Context;
using Mobile.Domain.Drawings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet.DrawingDetails;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet.SymbolSelector;
using Mobile.ViewModels.Chart.IndicatorList.Menu;
using Mobile.ViewModels.Chart.PriceAlerts;
using Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets;
using Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets.LongShort;
using Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets.Neutral;
using Mobile.ViewModels.Chart.Targets.TradingCentral.ChartSheet;
using Mobile.ViewModels.Commands.Async;

namespace Mobile.ViewModels.Chart.FullScreenChart
{
    /// <summary>
    /// Holds one view model per ChartSheetKind; SelectedSheet decides which one is shown.
    /// </summary>
    public interface IChartSheetViewModel : IViewModel, IDisposable
    {
        /// <summary>
        /// Target sheet; its type comes from the Targets.TradingCentral.ChartSheet namespace.
        /// </summary>
        ITradingCentralChartTargetSheetViewModel TradingCentralTargetSheetViewModel { get; }

        /// <summary>
        /// Both Bbsp target sheets share the generic IBbspTargetChartSheetViewModel and differ only
        /// in the content view model given as the type argument.
        /// </summary>
        IBbspTargetChartSheetViewModel<IBbspNeutralTargetChartSheetContentViewModel> BbspNeutralTargetSheetViewModel { get; }
        IBbspTargetChartSheetViewModel<IBbspLongShortTargetChartSheetContentViewModel> BbspLongShortTargetSheetViewModel { get; }

        IChartSymbolTradeSheetViewModel SymbolTradeSheetViewModel { get; }

        IChartFramePeriodSheetViewModel FramePeriodSheetViewModel { get; }

        IChartPlotTypeSheetViewModel PlotTypeSheetViewModel { get; }

        IChartOptionsSheetViewModel OptionsSheetViewModel { get; }

        IChartIndicatorSheetViewModel IndicatorSheetViewModel { get; }

        IChartDrawingsSheetViewModel DrawingsSheetViewModel { get; }

        /// <summary>
        /// Editing and creating a price alert are two separate sheets with separate view model
        /// types.
        /// </summary>
        IChartEditPriceAlertSheetViewModel EditPriceAlertSheetViewModel { get; }

        IChartCreatePriceAlertSheetViewModel CreatePriceAlertSheetViewModel { get; }

        /// <summary>
        /// This and the next three sheets belong to drawings. Details, coordinates and levels come
        /// from the DrawingDetails namespace; price-time levels come from Sheet.
        /// </summary>
        IDrawingDetailsSheetViewModel DrawingDetailsSheetViewModel { get; }

        IDrawingCoordinatesSheetViewModel DrawingCoordinatesSheetViewModel { get; }

        IDrawingLevelsSheetViewModel DrawingLevelsSheetViewModel { get; }

        IPriceTimeLevelsSheetViewModel PriceTimeLevelsSheetViewModel { get; }

        IChartSymbolSelectorSheetViewModel SymbolSelectorSheetViewModel { get; }

        /// <summary>
        /// Null means no sheet is open.
        /// </summary>
        ChartSheetKind? SelectedSheet { get; }

        /// <summary>
        /// The only command on the host. Each sheet's own actions live on its view model.
        /// </summary>
        IMobileCommand HideCommand { get; }

        /// <summary>
        /// Must be called before the sheets are used, since the parameters are passed here rather
        /// than to the factory.
        /// </summary>
        void Initialize(FullScreenChartViewModelParameters parameters);
    }
}
