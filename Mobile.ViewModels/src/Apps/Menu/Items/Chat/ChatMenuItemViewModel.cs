/*
 * Main-menu item that opens the live chat app. It shows itself in two cases: the current broker
 * configuration has the bottom menu off while the build enables chat, or chat sits at index 5 or
 * later among the enabled apps. Visibility is a calculated field that is refreshed when the broker
 * configuration changes or the enabled-apps source is invalidated. The command's can-execute reads
 * that same value. Running the command pushes ChatAppViewModel and closes the main menu.
 */
using Core.Container.Attributes;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Localization;
using Mobile.Domain.Parameters;
using Mobile.Domain.Services.App;
using Mobile.LocalizedStrings;
using Core.Tools.Extensions;
using Mobile.ViewModels.Apps.ChatApp;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Apps.Menu.Items.Chat
{
    [Export(InstanceKind.Shared, typeof(IChatMenuItemViewModel))]
    public sealed class ChatMenuItemViewModel : MenuItemViewModelBase, IChatMenuItemViewModel
    {
        #region Fields

        private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly IEnabledAppsValueSource _enabledAppsValueSource;
        /// <summary>
        /// Wraps CalculateIsVisible; RefreshVisibility calls Refresh on it whenever either input
        /// reports a change.
        /// </summary>
        private readonly ICalculatedField<bool> _isVisible;
        private readonly IMainMenuVisibilityService _mainMenuVisibilityService;
        private readonly INavigationService _navigationService;

        #endregion

        #region Construction

        public ChatMenuItemViewModel(
            ICurrentCultureService currentCultureService,
            IBuildConfiguration buildConfiguration,
            IBrokerConfigurationRepository brokerConfigurationRepository,
            IMobileRelayCommandFactory mobileRelayCommandFactory,
            IEnabledAppsValueSource enabledAppsValueSource,
            INavigationService navigationService,
            IMainMenuVisibilityService mainMenuVisibilityService)
            : base(currentCultureService)
        {
            _buildConfiguration = buildConfiguration;
            _brokerConfigurationRepository = brokerConfigurationRepository;
            _enabledAppsValueSource = enabledAppsValueSource;
            _navigationService = navigationService;
            _mainMenuVisibilityService = mainMenuVisibilityService;

            _brokerConfigurationRepository.CurrentBrokerConfigurationChanged += OnCurrentBrokerConfigurationChanged;
            _enabledAppsValueSource.Invalidated += RefreshVisibility;

            _isVisible = CalculatedFields.CreateCalculatedField(this, nameof(IsVisible), CalculateIsVisible);

            // The command can execute only while IsVisible is true.
            Command = mobileRelayCommandFactory.Create(OnExecuteCommand, CanNavigate);
        }

        #endregion

        #region Implementation of IMenuItemViewModelBase

        public override bool IsVisible => _isVisible.Value;

        public override string Title => MobileStrings.LiveChat;

        public override MenuIconType? MenuIconType => Services.Navigation.MenuIconType.Chat;

        #endregion

        #region Private methods

        private void OnExecuteCommand()
        {
            _navigationService.Push(typeof(ChatAppViewModel));
            // The main menu is closed after the push on every execution.
            _mainMenuVisibilityService.IsOpened = false;
        }

        private bool CanNavigate()
        {
            return IsVisible;
        }

        private void OnCurrentBrokerConfigurationChanged()
        {
            RefreshVisibility();
        }

        private bool CalculateIsVisible()
        {
            // Example: bottom menu on with chat at index 6 gives true through the second clause.
            // Bottom menu on with chat at index 2, or chat not found, gives false. Bottom menu off
            // with ChatEnabled true gives true wherever chat is.
            return 
                (!_brokerConfigurationRepository.CurrentBrokerConfiguration.IsBottomMenuEnabled &&
                 _buildConfiguration.ChatEnabled) ||
                _enabledAppsValueSource.Value.IndexOf(AppKind.Chat) >= 5;
        }

        #endregion

        #region Base overrides
        
        protected override void HandleCurrentCultureChanged()
        {
            // we should skip of calling 'RaisePropertyChanged()' for TITLE propepty
            //  because tab name should not be changed after changing of CurrentCulture.
        }
        /// <summary>
        /// Refresh runs before the notification so that handlers reading IsVisible get the new
        /// value.
        /// </summary>
        private void RefreshVisibility()
        {
            _isVisible.Refresh();
            RaiseIsVisibleChanged();
        }

        /// <summary>
        /// Removes the two subscriptions made in the constructor and disposes the command before
        /// the base class cleans up.
        /// </summary>
        public override void Dispose()
        {
            _brokerConfigurationRepository.CurrentBrokerConfigurationChanged -= OnCurrentBrokerConfigurationChanged;
            _enabledAppsValueSource.Invalidated -= RefreshVisibility;

            Command?.Dispose();

            base.Dispose();
        }
        #endregion
    }
}
