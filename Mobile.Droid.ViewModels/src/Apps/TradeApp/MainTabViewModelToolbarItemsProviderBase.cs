/*
 * Supplies a fixed toolbar for a main tab: the constructor asks the injected factory for a single
 * find-and-add-symbols item, exposes it as a read-only collection, and Dispose passes that
 * collection to DisposeAll.
 */
using System.Collections.Generic;
using Mobile.ViewModels.Apps.TradeApp;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems;
using Mobile.ViewModels.Base.TabToolbarItems;
using Core.Container;
using Core.Tools.Extensions;

namespace Mobile.Droid.ViewModels.Apps.TradeApp
{
    public abstract class MainTabViewModelToolbarItemsProviderBase : ITabViewModelToolbarItemsProvider
    {
		protected MainTabViewModelToolbarItemsProviderBase(IFactory<IFindAndAddSymbolsToolbarItemViewModel> findAndAddSymbolsToolbarItemViewModelFactory)
		{
			// The array is built once here, so the toolbar's content does not change after
			// construction.
			TabToolbarItemViewModelCollection = new IToolbarItemViewModel[]
			{
				findAndAddSymbolsToolbarItemViewModelFactory.Create()
			};
		}

		public IReadOnlyCollection<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; }

		public void Dispose()
        {
            TabToolbarItemViewModelCollection.DisposeAll();
        }
    }
}
