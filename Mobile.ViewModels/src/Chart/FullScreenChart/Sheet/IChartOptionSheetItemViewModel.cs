/*
 * Sheet item contract: a boolean chart option plus a disabled flag and the command that toggles
 * it.
 */
using Core.Binding.Core;
using Mobile.ViewModels.Chart.Options;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    public interface IChartOptionSheetItemViewModel : IChartBooleanOptionViewModel
    {
        bool IsDisabled { get; set; }
        
        IMobileCommand ClickCommand { get; }
    }
}
