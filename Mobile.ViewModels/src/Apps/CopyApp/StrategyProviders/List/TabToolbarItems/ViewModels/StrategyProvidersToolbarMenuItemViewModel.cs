/*
 * Builds one always-visible toolbar menu entry for the strategy providers list that groups the
 * filter, sort and layout-switch items. Each child is made by its own factory when the menu is
 * constructed, so every menu instance holds fresh children. The entry itself has no command and
 * exposes only MenuItems.
 */
using Core.Binding.Core;
using System.Collections.Generic;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.TabToolbarItems;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Extensions;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.TabToolbarItems.ViewModels
{
    [Export(InstanceKind.Instance, ContainerInstance.Copy, typeof(IStrategyProvidersToolbarMenuItemViewModel))]
    public class StrategyProvidersToolbarMenuItemViewModel : ViewModel, IStrategyProvidersToolbarMenuItemViewModel
    {
        public StrategyProvidersToolbarMenuItemViewModel(
            IFactory<IStrategyProvidersFilterToolbarItemViewModel>
                strategyProvidersFilterToolbarItemViewModelFactory,
            IFactory<ISortStrategyProvidersToolbarItemViewModel>
                sortStrategiesToolbarItemViewModelFactory,
            IFactory<IStrategyProvidersViewModeSwitcherToolbarItemViewModel>
                strategyProvidersViewModeSwitcherToolbarItemViewModelFactory)
        {
            // Array order is menu order: filter, sort, then the layout switch. This item owns the
            // three instances and disposes them together.
            MenuItems = new IToolbarItemViewModel[]
            {
                strategyProvidersFilterToolbarItemViewModelFactory.Create(),
                sortStrategiesToolbarItemViewModelFactory.Create(),
                strategyProvidersViewModeSwitcherToolbarItemViewModelFactory.Create()
            };
        }

        /// <summary>
        /// Kind is fixed at Menu, unlike sibling items such as the layout switcher, whose kind is
        /// recomputed from service state.
        /// </summary>
        public TabToolbarItemKind Kind => TabToolbarItemKind.Menu;
        public bool IsVisible => true;
        /// <summary>
        /// No command of its own; the item only carries MenuItems.
        /// </summary>
        public Core.Binding.Core.IMobileCommand? Command => null;
        /// <summary>
        /// Empty string rather than null, unlike the favourites item, whose Title is null.
        /// </summary>
        public string Title => string.Empty;
        public IReadOnlyCollection<IToolbarItemViewModel> MenuItems { get; }

        /// <summary>
        /// Disposing the menu is what releases the children's subscriptions, for example the layout
        /// switcher's UseCardChanged handler and culture listener.
        /// </summary>
        public void Dispose()
        {
            MenuItems.DisposeAll();
        }
    }
}
