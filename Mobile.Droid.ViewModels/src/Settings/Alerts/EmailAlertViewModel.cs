/*
 * Presents one email alert as a settings row with separate email and push toggles, an enabled
 * state and a localized title. Each toggle is a thread-safe field whose setter callback starts one
 * shared save operation only when the new value differs from what the alert stores. The save
 * writes both flags through the repository, then re-reads them. Shared-account, profile,
 * email-source, alert and culture events refresh the calculated fields or resync the toggles, and
 * Dispose detaches every one of them.
 */
using System;
using System.Threading.Tasks;
using Core.Container;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Async;
using Mobile.Domain.CId;
using Mobile.Domain.CId.EmailAlerts;
using Mobile.Domain.Connection;
using Mobile.Domain.EmailAlerts;
using Mobile.Domain.Localization;
using Mobile.Domain.Promises;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.ValueSources;

namespace Mobile.Droid.ViewModels.Settings.Alerts
{
    public class EmailAlertViewModel : ViewModel, IPushAndEmailAlertViewModel, Mobile.ViewModels.Settings.Alerts.IEmailAlertViewModel, ICurrentCultureChangedListener
    {
        private readonly ICIdEmailAlert _alert;
        private readonly ICIdEmailAlertRepository _cIdEmailAlertRepository;
        private readonly ICIdLoggedInUserService _cIdLoggedInUserService;
        private readonly ICurrentAccountIsSharedWithMeValueSource _currentAccountIsSharedWithMeValueSource;
        private readonly IMobileThreadSafeField<bool> _isEmailNotificationsEnabled;
        private readonly IMobileThreadSafeField<bool> _isPushNotificationsEnabled;
        private readonly ICalculatedField<bool> _isEnabledField;
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ICalculatedField<bool> _isEmailNotificationsEnabledChangeable;
        private readonly ICurrentCultureService _currentCultureService;
        private readonly ISendEmailValueSource _sendEmailValueSource;
        /// <summary>
        /// Protected so subclasses can start the same save after changing their own settings.
        /// </summary>
        protected readonly ISingularAsyncOperation SendNotificationsSettingsOperation;
        protected readonly ICalculatedField<string> TitleField;

        public EmailAlertViewModel(ICurrentCultureService currentCultureService, ICIdEmailAlert alert,
            ISingularAsyncOperationFactory singularAsyncOperationFactory, ICIdEmailAlertRepository cIdEmailAlertRepository,
            ICIdLoggedInUserService cIdLoggedInUserService, ISendEmailValueSourceFactory sendEmailValueSourceFactory,
            IFactory<ICurrentAccountIsSharedWithMeValueSource> currentAccountIsSharedWithMeValueSourceFactory, IBuildConfiguration buildConfiguration,
            Func<string> titleGetter)
        {
            _currentCultureService = currentCultureService;
            _alert = alert;
            _cIdEmailAlertRepository = cIdEmailAlertRepository;
            _cIdLoggedInUserService = cIdLoggedInUserService;
            _buildConfiguration = buildConfiguration;
            TitleField = CalculatedFields.CreateCalculatedField(this, "Title", titleGetter);

            _currentAccountIsSharedWithMeValueSource = currentAccountIsSharedWithMeValueSourceFactory.Create();
            // Editing is allowed unless the account is reported as shared with the current user;
            // OnCurrentAccountIsSharedWithMeChanged refreshes it.
            _isEnabledField = CalculatedFields.CreateCalculatedField(this, "IsEnabled", () => _currentAccountIsSharedWithMeValueSource.Value != true);
            _currentAccountIsSharedWithMeValueSource.Invalidated += OnCurrentAccountIsSharedWithMeChanged;
            _currentCultureService.CurrentCultureChangedEvent.AddListener(this, true);
            _isEmailNotificationsEnabled = MobileThreadSafeFields.CreateMutable<bool>(this, OnSetIsEmailNotificationsEnabled);
            _isPushNotificationsEnabled = MobileThreadSafeFields.CreateMutable<bool>(this, OnSetIsPushNotificationsEnabled);
            _isEmailNotificationsEnabledChangeable = CalculatedFields.CreateCalculatedField(this, nameof(IsEmailNotificationsEnabledChangeable), CheckIfEmailNotificationEnabledIsChangeable);
            // Created before UpdateEmailAndPushFlags runs below, because assigning the toggles can
            // reach the setter callbacks that start this operation.
            SendNotificationsSettingsOperation = singularAsyncOperationFactory.Create(nameof(EmailAlertViewModel), SendNotificationsSettingsAsync);
            _sendEmailValueSource = sendEmailValueSourceFactory.Create(_alert);
            _sendEmailValueSource.Invalidated += OnSendEmailValueSourceInvalidated;
            _alert.Updated += OnAlertUpdated;
            _cIdLoggedInUserService.ProfileUpdated += CIdLoggedInUserServiceOnProfileUpdated;
            // Seeds both toggles once every dependency exists; it calls the non-virtual helper
            // rather than UpdateSettings, so subclass overrides do not run before their own
            // constructors have set their fields.
            UpdateEmailAndPushFlags();
        }

        public string Title => TitleField.Value;

        public bool IsEmailNotificationsEnabled
        {
            get => _isEmailNotificationsEnabled.Get();
            set => _isEmailNotificationsEnabled.Set(value);
        }

        public bool IsEmailNotificationsEnabledChangeable => _isEmailNotificationsEnabledChangeable.Value;

        void ICurrentCultureChangedListener.OnCurrentCultureChanged()
        {
            // Re-runs the title getter so the title follows the new culture.
            TitleField.Refresh();
        }

        public bool IsPushNotificationsEnabled
        {
            get => _isPushNotificationsEnabled.Get();
            set => _isPushNotificationsEnabled.Set(value);
        }

        public bool IsEnabled => _isEnabledField.Value;

        /// <summary>
        /// Broker OAuth builds always allow the change; otherwise the user must be loaded with a
        /// confirmed email and the account must not be shared, so a null logged-in user yields
        /// false.
        /// </summary>
        private bool CheckIfEmailNotificationEnabledIsChangeable()
        {
            if (_buildConfiguration.IsBrokerOAuthEnabled)
            {
                return true;
            }

            return _cIdLoggedInUserService.LoggedInUser?.IsEmailConfirmed == true && _currentAccountIsSharedWithMeValueSource.Value != true;
        }

        /// <summary>
        /// Sharing feeds both IsEnabled and the changeable check, so both are recomputed.
        /// </summary>
        private void OnCurrentAccountIsSharedWithMeChanged()
        {
            _isEnabledField.Refresh();
            _isEmailNotificationsEnabledChangeable.Refresh();
        }

        private void OnSendEmailValueSourceInvalidated()
        {
            UpdateEmailAndPushFlags();
        }

        private void CIdLoggedInUserServiceOnProfileUpdated()
        {
            // A profile update can change IsEmailConfirmed, which only the changeable check reads.
            _isEmailNotificationsEnabledChangeable.Refresh();
        }

        private void OnSetIsEmailNotificationsEnabled(bool latestValue)
        {
            // Saves only on a real difference from the alert's stored email flag: if the alert
            // stores false and the user sets true, the operation starts, while assigning true to
            // an alert that stores true starts nothing.
            if (latestValue != _alert.SendEmail)
            {
                SendNotificationsSettingsOperation.Start();
            }
        }

        private void OnSetIsPushNotificationsEnabled(bool latestValue)
        {
            if (latestValue != _alert.SendPush)
            {
                SendNotificationsSettingsOperation.Start();
            }
        }

        /// <summary>
        /// Virtual so subclasses can resync extra settings after the alert changes; overrides
        /// should call base to keep the toggles in step.
        /// </summary>
        protected virtual void UpdateSettings()
        {
            UpdateEmailAndPushFlags();
        }

        protected void OnAlertUpdated()
        {
            UpdateSettings();
        }

        private void UpdateEmailAndPushFlags()
        {
            IsEmailNotificationsEnabled = _sendEmailValueSource.Value;
            IsPushNotificationsEnabled = _alert.SendPush;
        }

        protected virtual async Task SendNotificationsSettingsInternalAsync(IPublicCancellationToken cancellationToken)
        {
            // Sends both current toggle values in one call, so changing one flag also rewrites the
            // other.
            await _cIdEmailAlertRepository.UpdateAsync(_alert, IsEmailNotificationsEnabled, IsPushNotificationsEnabled, cancellationToken);
        }

        /// <summary>
        /// Runs inside the singular operation: after the write, the hook runs and the toggles are
        /// resynced from the alert; if the write throws, neither later step runs.
        /// </summary>
        private async Task SendNotificationsSettingsAsync(IPublicCancellationToken cancellationToken)
        {
            await SendNotificationsSettingsInternalAsync(cancellationToken);
            OnUpdatedFromUI();
            OnAlertUpdated();
        }

        /// <summary>
        /// Empty hook for subclasses, called after a completed write and before the resync.
        /// </summary>
        protected virtual void OnUpdatedFromUI()
        {
        }

        /// <summary>
        /// Detaches every subscription made in the constructor, then disposes the value sources,
        /// operation and fields this instance created; the alert and injected services are not
        /// disposed here.
        /// </summary>
        public virtual void Dispose()
        {
            _currentAccountIsSharedWithMeValueSource.Invalidated -= OnCurrentAccountIsSharedWithMeChanged;
            _cIdLoggedInUserService.ProfileUpdated -= CIdLoggedInUserServiceOnProfileUpdated;
            _alert.Updated -= OnAlertUpdated;
            _sendEmailValueSource.Invalidated -= OnSendEmailValueSourceInvalidated;
            _currentCultureService.CurrentCultureChangedEvent.RemoveListener(this);
            _currentAccountIsSharedWithMeValueSource.Dispose();
            SendNotificationsSettingsOperation.Dispose();
            _sendEmailValueSource.Dispose();
            _isEmailNotificationsEnabled.Dispose();
            _isPushNotificationsEnabled.Dispose();
        }
    }
}
