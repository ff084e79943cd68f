/*
 * Holds the main menu's enabled and opened state, mirrored from the main menu visibility service,
 * plus the header and item collection that it creates on Initialize. IsOpened is two-way: setting
 * it writes through to the service, and the service's change event copies the service value back.
 * IsEnabled is read-only and refreshed from the service's event. The header and items stay null
 * until Initialize runs, and Dispose tolerates them still being null.
 */
using Core.Container;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Navigation.Factory;

namespace Mobile.ViewModels.Apps.Menu
{
    public class MenuViewModel : ViewModel,
        IMenuViewModel
    {
        public MenuViewModel(IFactory<INavigationHeaderViewModel> navigationHeaderViewModelFactory,
            IMenuItemsObservableCollectionFactory menuItemsObservableCollectionFactory,
            IMainMenuVisibilityService mainMenuVisibilityService)
        {
            _navigationHeaderViewModelFactory = navigationHeaderViewModelFactory;
            _menuItemsObservableCollectionFactory = menuItemsObservableCollectionFactory;
            _mainMenuVisibilityService = mainMenuVisibilityService;

            _isEnabledField = CalculatedFields.CreateCalculatedField(this, nameof(IsEnabled),
                () => _mainMenuVisibilityService.IsEnabled);
            // Seeded with the service's current value. The lambda pushes values set through this
            // field back into the service so that both sides hold the same value.
            _isOpenedField = MobileThreadSafeFields.CreateMutable(this, _mainMenuVisibilityService.IsOpened,
                value => _mainMenuVisibilityService.IsOpened = value);
            _mainMenuVisibilityService.IsOpenedChanged += OnIsOpenedChanged;
            _mainMenuVisibilityService.IsEnabledChanged += OnIsEnabledChanged;
            
        }

        public INavigationHeaderViewModel NavigationHeaderViewModel
        {
            get;
            private set;
        }

        public IUIThreadCollection<IMenuItemViewModelBase> MenuItems
        {
            get;
            private set;
        }

        public bool IsEnabled
        {
            get { return _isEnabledField.Value; }
        }

        public bool IsOpened
        {
            get { return _isOpenedField.Get(); }
            set { _isOpenedField.Set(value, nameof(IsOpened)); }
        }

        /// <summary>
        /// Creates the children first and only then raises change notifications for all properties.
        /// This way, bindings attached earlier see the new header and items instead of the nulls
        /// they held before.
        /// </summary>
        public void Initialize()
        {
            InitializeInner();
            RaiseAllPropertiesChanged();
        }

        private void OnIsEnabledChanged()
        {
            _isEnabledField.Refresh();
        }

        /// <summary>
        /// Virtual so that a derived menu can create its header and items differently. Initialize
        /// still raises the notifications after this runs.
        /// </summary>
        protected virtual void InitializeInner()
        {
            NavigationHeaderViewModel = _navigationHeaderViewModelFactory.Create();
            MenuItems = _menuItemsObservableCollectionFactory.Create();
        }
        
        #region Private

        /// <summary>
        /// Copies the service value through the IsOpened setter, which also writes the same value
        /// back to the service.
        /// </summary>
        private void OnIsOpenedChanged()
        {
            IsOpened = _mainMenuVisibilityService.IsOpened;
        }

        public virtual void Dispose()
        {
            _mainMenuVisibilityService.IsOpenedChanged -= OnIsOpenedChanged;
            _mainMenuVisibilityService.IsEnabledChanged -= OnIsEnabledChanged;
            _isOpenedField.Dispose();
            NavigationHeaderViewModel?.Dispose();
            MenuItems?.Dispose();
        }

        private readonly IMobileThreadSafeField<bool> _isOpenedField;
        private readonly IMainMenuVisibilityService _mainMenuVisibilityService;
        private readonly IMenuItemsObservableCollectionFactory _menuItemsObservableCollectionFactory;
        private readonly IFactory<INavigationHeaderViewModel> _navigationHeaderViewModelFactory;
        private readonly ICalculatedField<bool> _isEnabledField;

        #endregion
    }
}
