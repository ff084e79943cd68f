/*
 * The top-menu toolbar item for a single symbol's history tab. It owns a history filter item and a
 * share item, both created once in the constructor. The filter item receives the context symbol's
 * name, so it tracks that symbol's filter settings rather than the all-symbols settings. Dispose
 * disposes each item in the list.
 */
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Container;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.History.Filter;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.TabToolbarItems;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Core.Tools.Extensions;

namespace Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems
{
    [Export(InstanceKind.PerDependency, typeof(ISymbolHistoryTabViewModelMenuToolbarItem))]
    public class SymbolHistoryTabViewModelMenuToolbarItem : ViewModel, ISymbolHistoryTabViewModelMenuToolbarItem
    {
        /// <summary>
        /// Protected so that derived classes can reach the child list that MenuItems exposes
        /// read-only.
        /// </summary>
        protected readonly List<IToolbarItemViewModel> MenuItemsInternal;

        // ReSharper disable once TooManyDependencies
        // ReSharper disable once SuggestBaseTypeForParameter
        public SymbolHistoryTabViewModelMenuToolbarItem(ISymbolContext symbolContext,
            IFactory<HistoryFilterViewModelParameters, IHistoryFilterToolbarItemViewModel> historyFilterToolbarItemViewModelFactory,
            IFactory<IHistoryShareToolbarItemViewModel> historyShareToolbarItemViewModelFactory)
        {
            // The symbol name is read from the context only once, here. A later change to the
            // context's symbol does not reach the filter item.
            MenuItemsInternal = new List<IToolbarItemViewModel>
            {
                historyFilterToolbarItemViewModelFactory.Create(new HistoryFilterViewModelParameters { SymbolName = symbolContext.Value.Name }),
                historyShareToolbarItemViewModelFactory.Create()
            };
        }

        public TabToolbarItemKind Kind => TabToolbarItemKind.TopMenu;
        public bool IsVisible => true;
        public IMobileCommand Command => null;
        public string Title => string.Empty;
        public IReadOnlyCollection<IToolbarItemViewModel> MenuItems => MenuItemsInternal;

        public void Dispose()
        {
            MenuItems.DisposeAll();
        }
    }
}
