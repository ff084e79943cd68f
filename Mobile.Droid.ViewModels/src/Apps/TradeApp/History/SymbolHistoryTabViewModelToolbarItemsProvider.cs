/*
 * Supplies the toolbar items for the history tab of one symbol: a single menu item built for the
 * given symbol context, owned and disposed by this provider.
 */
using System.Collections.Generic;
using Core.Container;
using Core.Tools.Extensions;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.History;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems;
using Mobile.ViewModels.Base.TabToolbarItems;

namespace Mobile.Droid.ViewModels.Apps.TradeApp.History
{
    public sealed class SymbolHistoryTabViewModelToolbarItemsProvider : ISymbolHistoryTabViewModelToolbarItemsProvider
    {
        public SymbolHistoryTabViewModelToolbarItemsProvider(ISymbolContext symbolContext, IFactory<ISymbolContext, ISymbolHistoryTabViewModelMenuToolbarItem> symbolTabViewModelMenuToolbarItemFactory)
        {
            // The factory receives the symbol context, so the menu item is tied to this provider's
            // symbol rather than to the main history view.
            TabToolbarItemViewModelCollection = new IToolbarItemViewModel[]
            {
                symbolTabViewModelMenuToolbarItemFactory.Create(symbolContext)
            };
        }

        public IReadOnlyCollection<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; }

        public void Dispose()
        {
            // The provider owns the item it built and disposes it here.
            TabToolbarItemViewModelCollection.DisposeAll();
        }
    }
}
