/*
 * Declares a factory that builds one symbol selector item. Each call passes the symbol, the symbol
 * context and the thread-safe chart context.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet.SymbolSelector
{
    public interface IChartSymbolSelectorItemViewModelFactory
    {
        IChartSymbolSelectorItemViewModel Create(ISymbol symbolModel, ISymbolContext symbolContext, IThreadSafeChartContext threadSafeChartContext);
    }
}
