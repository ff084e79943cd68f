/*
 * Disposable sheet whose only content is a symbol trade-with-info view model.
 */
using System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Symbols.Trade;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    public interface IChartSymbolTradeSheetViewModel : IViewModel, IDisposable
    {
        ISymbolTradeWithInfoViewModel SymbolTradeWithInfoViewModel { get; }
    }
}
