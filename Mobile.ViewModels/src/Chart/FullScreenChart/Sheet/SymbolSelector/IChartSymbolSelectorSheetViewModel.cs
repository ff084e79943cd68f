/*
 * Declares the symbol selector sheet: item view models in a UI-thread collection and a command for
 * finding symbols. The collection is exposed through its interface rather than the concrete
 * collection type used by the other sheets.
 */
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet.SymbolSelector
{
    public interface IChartSymbolSelectorSheetViewModel : IViewModel, System.IDisposable
    {
        IUIThreadCollection<IChartSymbolSelectorItemViewModel> Symbols { get; }
        IMobileCommand FindSymbolCommand { get; }
    }
}
