/*
 * Expandable group of objects that also carries a display name.
 */
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist.AddSymbols
{
    public interface IExpandableSymbolsViewModelGroup : IExpandableGroup<object>
    {
        string Name { get; }
    }
}
