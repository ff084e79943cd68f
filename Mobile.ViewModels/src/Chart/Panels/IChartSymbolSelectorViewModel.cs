/*
 * Declares the chart symbol selector panel element, which has a title and a click command.
 */
using Core.Binding.Core;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Chart.Panels
{
    public interface IChartSymbolSelectorViewModel : IViewModel
    {
        string Title { get; }
        IMobileCommand ClickCommand { get; }
    }
}
