/*
 * Plot-type picker with one command per style (bars, candlesticks, line, dots and area) and the
 * selected ChartPlotType. The shared chart context holds a plot type in ChartPlotTypeContext.
 */
using System;
using Mobile.AlgoModel.Chart;
using Core.Binding.Core;
using Mobile.Domain.Chart;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    public interface IChartPlotTypeSheetViewModel : IViewModel, IDisposable
    {
        IMobileCommand SetBarsCommand { get; }
        IMobileCommand SetCandleSticksCommand { get; }
        IMobileCommand SetLineCommand { get; }
        IMobileCommand SetDotsCommand { get; }
        IMobileCommand SetAreaCommand { get; }

        ChartPlotType SelectedChartPlotType { get; }
    }
}
