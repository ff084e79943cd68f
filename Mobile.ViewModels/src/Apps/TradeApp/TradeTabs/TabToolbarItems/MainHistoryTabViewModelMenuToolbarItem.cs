/*
 * The top-menu toolbar item for the main history tab. It owns three child items, created once in
 * the constructor in this order: find and add symbols, a history filter for all symbols, and
 * history share. MenuItems exposes them read-only, and Dispose disposes every child.
 */
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Container;
using Mobile.ViewModels.Apps.TradeApp.History.Filter;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Services.Navigation;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Core.Tools.Extensions;

namespace Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems
{
    [Export(InstanceKind.PerDependency, typeof(IMainHistoryTabViewModelMenuToolbarItem))]
    public class MainHistoryTabViewModelMenuToolbarItem : ViewModel, IMainHistoryTabViewModelMenuToolbarItem
    {
        /// <summary>
        /// Protected so that derived classes can reach the children. MenuItems exposes this same
        /// list as a read-only collection.
        /// </summary>
        protected readonly List<IToolbarItemViewModel> MenuItemsInternal;

        // ReSharper disable once TooManyDependencies
        // ReSharper disable once SuggestBaseTypeForParameter
        public MainHistoryTabViewModelMenuToolbarItem(INavigationService navigationService,
            IFactory<IFindAndAddSymbolsToolbarItemViewModel> findAndAddSymbolsToolbarItemViewModelFactory,
            IFactory<HistoryFilterViewModelParameters, IHistoryFilterToolbarItemViewModel> historyFilterToolbarItemViewModelFactory,
            IFactory<IHistoryShareToolbarItemViewModel> historyShareToolbarItemViewModelFactory)
        {
            MenuItemsInternal = new List<IToolbarItemViewModel>
            {
                findAndAddSymbolsToolbarItemViewModelFactory.Create(),
                historyFilterToolbarItemViewModelFactory.Create(new HistoryFilterViewModelParameters { SymbolName = null }),
                historyShareToolbarItemViewModelFactory.Create()
            };
        }

        public TabToolbarItemKind Kind => TabToolbarItemKind.TopMenu;

        public bool IsVisible => true;

        public IMobileCommand Command => null;
        public string Title => string.Empty;

        public IReadOnlyCollection<IToolbarItemViewModel> MenuItems => MenuItemsInternal;

        /// <summary>
        /// Disposal goes through MenuItems, which is the same list, so items added by a derived
        /// class are disposed too.
        /// </summary>
        public void Dispose()
        {
            MenuItems.DisposeAll();
        }
    }
}
