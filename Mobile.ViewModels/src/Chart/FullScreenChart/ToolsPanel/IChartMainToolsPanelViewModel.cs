/*
 * Declares the main chart tools panel. Each of its seven buttons (frame period, plot type,
 * indicator, order, drawing, crosshair and settings) has its own short-tap command and its own
 * long-tap command. The panel also exposes the current frame period and plot type and the selected
 * sheet kind. It is set up through Initialize with the full-screen chart parameters.
 */
using System;
using Core.Binding.Core;
using Mobile.AlgoModel.Chart;
using Mobile.Domain.ChartFrames;
using Mobile.Domain.Chart;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.FullScreenChart;

namespace Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel
{
    public interface IChartMainToolsPanelViewModel : IViewModel, IDisposable
    {
        /// <summary>
        /// Commands come in short-tap and long-tap pairs, one pair per button, fourteen commands in
        /// all.
        /// </summary>
        IMobileCommand ChartFramePeriodShortTapCommand { get; }
        IMobileCommand ChartFramePeriodLongTapCommand { get; }
        IMobileCommand PlotTypeShortTapCommand { get; }
        IMobileCommand PlotTypeLongTapCommand { get; }
        IMobileCommand IndicatorShortTapCommand { get; }
        IMobileCommand IndicatorLongTapCommand { get; }
        IMobileCommand OrderShortTapCommand { get; }
        IMobileCommand OrderLongTapCommand { get; }
        IMobileCommand DrawingShortTapCommand { get; }
        IMobileCommand DrawingLongTapCommand { get; }
        IMobileCommand CrosshairShortTapCommand { get; }
        IMobileCommand CrosshairLongTapCommand { get; }
        IMobileCommand SettingsShortTapCommand { get; }
        IMobileCommand SettingsLongTapCommand { get; }
        ChartFramePeriod ChartFramePeriod { get; }
        ChartPlotType ChartPlotType { get; }
        /// <summary>
        /// Nullable, so any consumer must handle the case where no sheet kind is set.
        /// </summary>
        ChartSheetKind? SelectedSheet { get; }
        void Initialize(FullScreenChartViewModelParameters fullScreenChartViewModelParameters);
    }
}
