/*
 * Creates the sheet item view model for one chart option.
 */
using Mobile.ViewModels.Chart.Options;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    public interface IOptionsSheetItemViewModelFactory
    {
        IChartOptionSheetItemViewModel Create(ChartOption chartOption);
    }
}
