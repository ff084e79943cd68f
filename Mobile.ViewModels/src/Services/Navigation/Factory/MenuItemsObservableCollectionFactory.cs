/*
 * Produces the menu collection the UI binds to by chaining three factories on each call. The item
 * list comes from IMenuItemsCollectionFactory, so it is regular or Elronex depending on the build
 * configuration. That list is wrapped in an IMenuItemsObservableCollection, which is then wrapped
 * again by the UI thread collection factory.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.Menu;
using Mobile.ViewModels.Instrumentation.Collections;
using System.Collections.Generic;

namespace Mobile.ViewModels.Services.Navigation.Factory
{
    [Export(typeof(IMenuItemsObservableCollectionFactory))]
    public class MenuItemsObservableCollectionFactory : IMenuItemsObservableCollectionFactory
    {
        private readonly IMenuItemsCollectionFactory _menuItemsCollectionFactory;
        private readonly IUIThreadCollectionFactory _uiThreadCollectionFactory;
        private readonly IFactory<IEnumerable<IMenuItemViewModelBase>, IMenuItemsObservableCollection> _menuItemsObservableCollectionFactory;

        public MenuItemsObservableCollectionFactory(
            IMenuItemsCollectionFactory menuItemsCollectionFactory,
            IUIThreadCollectionFactory uiThreadCollectionFactory,
            IFactory<IEnumerable<IMenuItemViewModelBase>, IMenuItemsObservableCollection> menuItemsObservableCollectionFactory)
        {
            _menuItemsCollectionFactory = menuItemsCollectionFactory;
            _uiThreadCollectionFactory = uiThreadCollectionFactory;
            _menuItemsObservableCollectionFactory = menuItemsObservableCollectionFactory;
        }

        /// <summary>
        /// Each call builds a new menu, so two callers get separate item instances and collections.
        /// The order is fixed because each wrapper takes the previous step's result.
        /// </summary>
        public IUIThreadCollection<IMenuItemViewModelBase> Create()
        {
            var menuItems = _menuItemsCollectionFactory.Create();
            var observableCollection = _menuItemsObservableCollectionFactory.Create(menuItems);
            return _uiThreadCollectionFactory.Create<IMenuItemViewModelBase>(observableCollection);
        }
    }
}
