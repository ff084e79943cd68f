/*
 * Declares a factory that builds the symbol selector from a chart context.
 */
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Panels
{
    public interface IChartSymbolSelectorViewModelFactory
    {
        IChartSymbolSelectorViewModel Create(IChartContext chartContext);
    }
}
