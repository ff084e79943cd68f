/*
 * Supplies the single toolbar item, a menu item, for the main history tab. The item is built once
 * in the constructor and disposed together with the provider.
 */
using System.Collections.Generic;
using Core.Container;
using Core.Tools.Extensions;
using Mobile.ViewModels.Apps.TradeApp.History;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems;
using Mobile.ViewModels.Base.TabToolbarItems;

namespace Mobile.Droid.ViewModels.Apps.TradeApp.History
{
    public sealed class MainHistoryTabViewModelToolbarItemsProvider : IMainHistoryTabViewModelToolbarItemsProvider
    {
        public MainHistoryTabViewModelToolbarItemsProvider(IFactory<IMainHistoryTabViewModelMenuToolbarItem> mainTabViewModelMenuToolbarItemFactory)
        {
            // Fixed one-element array, so the item set never changes after construction.
            TabToolbarItemViewModelCollection = new IToolbarItemViewModel[]
            {
                mainTabViewModelMenuToolbarItemFactory.Create()
            };
        }

        public IReadOnlyCollection<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; }

        public void Dispose()
        {
            // Disposes the menu item this provider created, so the provider owns its items'
            // lifetime.
            TabToolbarItemViewModelCollection.DisposeAll();
        }
    }
}
