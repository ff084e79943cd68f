/*
 * Serves as the base for the alerts settings tab. It builds the notification-settings and
 * email-confirmation child view models and exposes four calculated properties for binding. Two
 * event subscriptions keep these values current. A change in whether the current account is shared
 * with the user refreshes IsEnabled and TabInfoMessage, and a login refreshes the email line.
 * Dispose removes both subscriptions before it disposes the value source and the child view models
 * that this class created.
 */
using System.Collections.Generic;
using Core.Container;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Connection;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Accounts.EmailConfirmation;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Settings.Alerts
{
    public abstract class AlertsSettingsTabViewModelBase : ViewModel, IAlertsSettingsTabViewModel
    {
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ICIdMainConnectionStatusProvider _cIdMainConnectionStatusProvider;
        private readonly ICalculatedField<string> _mirinexIdEmail;
        private readonly ICurrentAccountIsSharedWithMeValueSource _currentAccountIsSharedWithMeValueSource;
        private readonly ICalculatedField<bool> _isEnabled;
        private readonly ICalculatedField<bool> _showEmailConfirmationBlock;
        private readonly ICalculatedField<string> _tabInfoMessage;

        public IReadOnlyCollection<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; } = new IToolbarItemViewModel[0];

        protected AlertsSettingsTabViewModelBase(IFactory<ICurrentTradeAccountNotificationsSettingsViewModel> currentTradeAccountNotificationsSettingsViewModelFactory, 
            IFactory<IEmailConfirmationViewModel> emailConfirmationViewModelFactory, IBuildConfiguration buildConfiguration, 
            ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider, IFactory<ICurrentAccountIsSharedWithMeValueSource> currentAccountIsSharedWithMeValueSourceFactory)
        {
            _buildConfiguration = buildConfiguration;
            _cIdMainConnectionStatusProvider = cIdMainConnectionStatusProvider;

            // The value source comes from a factory rather than being injected, so this class owns
            // it and disposes it in Dispose. The injected connection status provider is only
            // unsubscribed from.
            _currentAccountIsSharedWithMeValueSource = currentAccountIsSharedWithMeValueSourceFactory.Create();

            CurrentTradeAccountNotificationsSettings = currentTradeAccountNotificationsSettingsViewModelFactory.Create();
            EmailConfirmationViewModel = emailConfirmationViewModelFactory.Create();

            _mirinexIdEmail = CalculatedFields.CreateCalculatedField<string>(this, nameof(MiriNexIdEmail), GetMiriNexIdEmail);
            _tabInfoMessage = CalculatedFields.CreateCalculatedField<string>(this, nameof(TabInfoMessage), GetSharingStatusMessageText);
            // Comparing with true makes a null sharing state count as not shared. Null or false
            // gives IsEnabled true, and only true disables editing.
            _isEnabled = CalculatedFields.CreateCalculatedField(this, nameof(IsEnabled), () => _currentAccountIsSharedWithMeValueSource.Value != true);
            // No handler in this class refreshes this field, so nothing here updates it after the
            // first calculation.
            _showEmailConfirmationBlock = CalculatedFields.CreateCalculatedField(this, nameof(ShowEmailConfirmationBlock), () => !_buildConfiguration.IsBrokerOAuthEnabled);

            // Each handler refreshes only the fields that depend on its source. Without these
            // subscriptions the sharing and email fields would not be recalculated.
            _currentAccountIsSharedWithMeValueSource.Invalidated += OnCurrentAccountIsSharedWithMeChanged;
            _cIdMainConnectionStatusProvider.LoggedIn += OnLoggedIn;
        }

        public string AnalyticScreenId => "AlertsSettings";
        public string Title => MobileStrings.Alerts;
        public ICurrentTradeAccountNotificationsSettingsViewModel CurrentTradeAccountNotificationsSettings { get; }
        public IEmailConfirmationViewModel EmailConfirmationViewModel { get; }

        public string MiriNexIdEmail => _mirinexIdEmail.Value;
        public string TabInfoMessage => _tabInfoMessage.Value;
        public bool IsEnabled => _isEnabled.Value;
        public bool ShowEmailConfirmationBlock => _showEmailConfirmationBlock.Value;

        private void OnCurrentAccountIsSharedWithMeChanged()
        {
            _isEnabled.Refresh();
            _tabInfoMessage.Refresh();
        }

        /// <summary>
        /// Mirrors IsEnabled. True yields the warning text, while false or null yields an empty
        /// string rather than null.
        /// </summary>
        private string GetSharingStatusMessageText() =>_currentAccountIsSharedWithMeValueSource.Value == true ? MobileStrings.YouCantEditAnyNotificationSettingsForSharedAccount : string.Empty;

        private void OnLoggedIn(CIdLoggedInEventArgs cIdLoggedInEventArgs) => _mirinexIdEmail.Refresh();

        private string GetMiriNexIdEmail()
        { 
            var userProfile = _cIdMainConnectionStatusProvider.LoggedInUser;
            // With no logged-in user the email line is null. Otherwise the localized format
            // receives the configured ID name as its first argument and the user's email as its
            // second.
            return userProfile != null ? string.Format(MobileStrings.EmailAlertsView_miriNexIdEmail, _buildConfiguration.MiriNexIdName, userProfile.Email) : null;
        }

        public virtual void Dispose()
        {
            // Unsubscribing before the value source is disposed keeps a late Invalidated event
            // from refreshing fields on a disposed object.
            _cIdMainConnectionStatusProvider.LoggedIn -= OnLoggedIn;
            _currentAccountIsSharedWithMeValueSource.Invalidated -= OnCurrentAccountIsSharedWithMeChanged;

            _currentAccountIsSharedWithMeValueSource.Dispose();
            EmailConfirmationViewModel.Dispose();
            CurrentTradeAccountNotificationsSettings.Dispose();
        }
    }
}
