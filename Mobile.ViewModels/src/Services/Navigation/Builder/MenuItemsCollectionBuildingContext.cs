/*
 * Fluent collector for a menu's item view models. Each Add method appends to one private list and
 * returns the same context for chaining. AddSeparator, AddNavigationItem and the title-and-command
 * AddItem first ask the factory for the item, then go through the plain AddItem. Build copies the
 * list into an array in call order.
 */
using Core.Binding.Core;
using Mobile.ViewModels.Apps.Menu;
using Mobile.ViewModels.Apps.Menu.Items.Factory;
using Mobile.ViewModels.Base;
using System;
using System.Collections.Generic;

namespace Mobile.ViewModels.Services.Navigation.Builder
{
    public sealed class MenuItemsCollectionBuildingContext : IMenuItemsCollectionBuildingContext
    {
        private readonly IMenuItemViewModelFactory _menuItemViewModelFactory;
        /// <summary>
        /// List order is menu order, and duplicates and nulls are kept as given.
        /// </summary>
        private readonly List<IMenuItemViewModelBase> _viewModelsList = new List<IMenuItemViewModelBase>();

        public MenuItemsCollectionBuildingContext(IMenuItemViewModelFactory menuItemViewModelFactory)
        {
            _menuItemViewModelFactory = menuItemViewModelFactory;
        }

        public IMenuItemsCollectionBuildingContext AddItem(IMenuItemViewModelBase viewModel)
        {
            _viewModelsList.Add(viewModel);

            return this;
        }

        public IMenuItemsCollectionBuildingContext AddSeparator()
        {
            _viewModelsList.Add(_menuItemViewModelFactory.CreateSeparator());

            return this;
        }

        /// <summary>
        /// The factory builds the item from the type argument, a delegate for the title, an
        /// optional icon and visibility, and the result goes through the plain AddItem.
        /// </summary>
        public IMenuItemsCollectionBuildingContext AddNavigationItem<TViewModel>(Func<string> getTitle, MenuIconType? menuIconType, bool isVisible = true) where TViewModel : INavigatableViewModel
        {
            return AddItem(_menuItemViewModelFactory.CreateNavigationItem<TViewModel>(getTitle, menuIconType, isVisible));
        }

        public IMenuItemsCollectionBuildingContext AddItem(Func<string> getTitle, IMobileCommand command, MenuIconType? menuIconType = null, bool isVisible = true)
        {
            return AddItem(_menuItemViewModelFactory.CreateItem(getTitle, command, menuIconType, isVisible));
        }

        /// <summary>
        /// ToArray takes a snapshot, so items added after Build don't appear in an array already
        /// returned, and Build can be called more than once.
        /// </summary>
        public IMenuItemViewModelBase[] Build()
        {
            return _viewModelsList.ToArray();
        }
    }
}
