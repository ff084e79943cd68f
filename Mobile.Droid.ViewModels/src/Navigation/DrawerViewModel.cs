/*
 * Computes whether the main menu is shown, from the current broker configuration and the top
 * navigatable view model. Three event sources trigger a refresh: configuration changes, changes of
 * the top view model's type, and the HideMenus flag of a top view model that supports dynamic
 * menus. When the top view model changes, the handler on the old one is removed and one is added
 * to the new one, so at most one such view model is watched at a time. Dispose removes every
 * handler added here.
 */
using Core.Tools.Extensions;
using Mobile.Domain.Parameters;
using Mobile.ViewModels.Apps;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.Drawer;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Droid.ViewModels.Navigation
{
    public sealed class DrawerViewModel : ViewModel, IDrawerViewModel
    {
        private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
        private readonly ICalculatedField<bool> _showMainMenuField;
        private readonly ITopViewModelService _topViewModelService;
        /// <summary>
        /// The dynamic-menus view model whose HideMenusChanged currently has a handler from this
        /// class; null when the top view model doesn't support dynamic menus.
        /// </summary>
        private IAppViewModelWithDynamicMenus _currentSubscribedAppViewModelWithDynamicMenus;

        public DrawerViewModel(
            IBrokerConfigurationRepository brokerConfigurationRepository,
            ITopViewModelService topViewModelService)
        {
            _brokerConfigurationRepository = brokerConfigurationRepository;
            _topViewModelService = topViewModelService;
            _showMainMenuField = this.CreateCalculatedField("ShowMainMenu", CalculateShowMainMenu);

            _brokerConfigurationRepository.CurrentBrokerConfigurationChanged += UpdateShowMainMenu;
            _topViewModelService.TypeOfNavigatableViewModelExceptDialogsChanged += UpdateShowMainMenu;
            _topViewModelService.NavigatableViewModelExceptDialogsChanged += OnTopViewModelChanged;

            // Covers a view model already on top at construction, since no change event has fired
            // for it yet.
            SubscribeToViewModelIfNeeded();
        }

        public bool ShowMainMenu => _showMainMenuField.Value;

        private void OnTopViewModelChanged()
        {
            // Unsubscribing first, through the stored reference, removes the handler from the old
            // view model before the field is overwritten with the new one.
            UnsubscribeFromViewModelIfNeeded();
            UpdateShowMainMenu();
            SubscribeToViewModelIfNeeded();
        }

        private void UpdateShowMainMenu()
        {
            _showMainMenuField.Refresh();
        }

        private bool CalculateShowMainMenu()
        {
            if (_brokerConfigurationRepository.CurrentBrokerConfiguration.IsBottomMenuEnabled)
            {
                // With the bottom menu enabled, an app view model with HideMenus set hides the
                // menu, and a null type also hides it; otherwise the menu shows when the type is
                // assignable to IAppViewModel.
                if (_topViewModelService.NavigatableViewModelExceptDialogs is IAppViewModelWithDynamicMenus appViewModel &&
                    appViewModel.HideMenus)
                {
                    return false;
                }

                var topViewModelType = _topViewModelService.TypeOfNavigatableViewModel;
                if (topViewModelType == null)
                {
                    return false;
                }

                return topViewModelType.IsAssignableTo(typeof(IAppViewModel));
            }

            // Without the bottom menu, only the exact type counts, so a subclass of
            // TradeAppViewModel gives false.
            return _topViewModelService.TypeOfNavigatableViewModel == typeof(TradeAppViewModel);
        }

        private void SubscribeToViewModelIfNeeded()
        {
            _currentSubscribedAppViewModelWithDynamicMenus =
                _topViewModelService.NavigatableViewModelExceptDialogs as IAppViewModelWithDynamicMenus;
            if (_currentSubscribedAppViewModelWithDynamicMenus != null)
            {
                _currentSubscribedAppViewModelWithDynamicMenus.HideMenusChanged += UpdateShowMainMenu;
            }
        }

        private void UnsubscribeFromViewModelIfNeeded()
        {
            if (_currentSubscribedAppViewModelWithDynamicMenus != null)
            {
                _currentSubscribedAppViewModelWithDynamicMenus.HideMenusChanged -= UpdateShowMainMenu;
            }
        }

        public void Dispose()
        {
            _topViewModelService.TypeOfNavigatableViewModelExceptDialogsChanged -= UpdateShowMainMenu;
            _topViewModelService.NavigatableViewModelExceptDialogsChanged -= OnTopViewModelChanged;
            _brokerConfigurationRepository.CurrentBrokerConfigurationChanged -= UpdateShowMainMenu;
            UnsubscribeFromViewModelIfNeeded();
        }
    }
}
