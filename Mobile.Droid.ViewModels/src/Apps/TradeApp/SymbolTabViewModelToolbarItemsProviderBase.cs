/*
 * Base for symbol-tab toolbar providers that start with an empty list, which derived classes fill
 * through the protected field. The public property exposes that same list read-only, and Dispose
 * passes it to DisposeAll.
 */
using Mobile.ViewModels.Apps.TradeApp;
using System.Collections.Generic;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.TabToolbarItems;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Extensions;

namespace Mobile.Droid.ViewModels.Apps.TradeApp
{
    public abstract class SymbolTabViewModelToolbarItemsProviderBase : ITabViewModelToolbarItemsProvider
    {
        protected readonly List<IToolbarItemViewModel> ToolbarItemViewModelCollection;

		protected SymbolTabViewModelToolbarItemsProviderBase()
        {
            ToolbarItemViewModelCollection = new List<IToolbarItemViewModel>();
        }

        /// <summary>
        /// Returns the live list itself rather than a copy, so items added later by derived classes
        /// appear here.
        /// </summary>
        public IReadOnlyCollection<IToolbarItemViewModel> TabToolbarItemViewModelCollection => ToolbarItemViewModelCollection;

        public void Dispose()
        {
            TabToolbarItemViewModelCollection.DisposeAll();
        }
    }

}
