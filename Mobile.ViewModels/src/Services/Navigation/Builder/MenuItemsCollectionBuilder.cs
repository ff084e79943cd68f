/*
 * Hands out a new building context on each Create call, giving it the injected menu item factory
 * so the context can create separators and standard items.
 */
using Core.Binding.Core;
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.Menu;
using Mobile.ViewModels.Apps.Menu.Items.Factory;

namespace Mobile.ViewModels.Services.Navigation.Builder
{
    [Export(typeof(IMenuItemsCollectionBuilder))]
    public class MenuItemsCollectionBuilder : IMenuItemsCollectionBuilder
    {
        private readonly IMenuItemViewModelFactory _menuItemViewModelFactory;

        public MenuItemsCollectionBuilder(IMenuItemViewModelFactory menuItemViewModelFactory)
        {
            _menuItemViewModelFactory = menuItemViewModelFactory;
        }

        /// <summary>
        /// Each call returns a separate context, so item lists from different menu builds never
        /// mix.
        /// </summary>
        public IMenuItemsCollectionBuildingContext Create()
        {
            return new MenuItemsCollectionBuildingContext(_menuItemViewModelFactory);
        }
    }
}
