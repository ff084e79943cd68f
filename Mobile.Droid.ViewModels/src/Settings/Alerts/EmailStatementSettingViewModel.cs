/*
 * Presents the email statement preference as one toggle with an on/off subtitle and an enabled
 * state. The toggle starts from the send-by-email value source and writes each change through the
 * statement alert service. If that request fails, the toggle and subtitle are reset from the value
 * source. Enabling requires a confirmed email and an account not shared with the user, both
 * observed through invalidation events.
 */
using Core.Container;
using Core.Tools.Cancellation;
using Mobile.Domain.CId;
using Mobile.Domain.CId.EmailAlerts;
using Mobile.Domain.Connection.Promises;
using Mobile.Domain.EmailAlerts;
using Mobile.Domain.Promises;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Settings.Alerts;
using Mobile.ViewModels.ValueSources;

namespace Mobile.Droid.ViewModels.Settings.Alerts
{
    public class EmailStatementSettingViewModel : ViewModel, IEmailStatementSettingViewModel
    {
        private readonly ICurrentAccountIsSharedWithMeValueSource _currentAccountIsSharedWithMeValueSource;
        private readonly IEmailStatementAlertService _emailStatementAlertService;
        private readonly IMobileThreadSafeField<bool> _isEmailNotificationsEnabled;
        private readonly ICalculatedField<bool> _isEnabledField;
        private readonly IIsEmailConfirmedValueSource _isEmailConfirmedValueSource;
        private readonly ISendStatementByEmailValueSource _sendStatementByEmailValueSource;
        private readonly ICalculatedField<string> _subtitle;

        public EmailStatementSettingViewModel(IEmailStatementAlertService emailStatementAlertService,
            ISendStatementByEmailValueSource sendStatementByEmailValueSource, IIsEmailConfirmedValueSource isEmailConfirmedValueSource, IFactory<ICurrentAccountIsSharedWithMeValueSource> currentAccountIsSharedWithMeValueSourceFactory)
        {
            _emailStatementAlertService = emailStatementAlertService;
            _sendStatementByEmailValueSource = sendStatementByEmailValueSource;
            _currentAccountIsSharedWithMeValueSource = currentAccountIsSharedWithMeValueSourceFactory.Create();
            // Seeded with the source's current value so the first read is correct before any event
            // arrives.
            _isEmailNotificationsEnabled = MobileThreadSafeFields.CreateMutable(this, _sendStatementByEmailValueSource.Value, OnIsEmailNotificationEnabledChanged);
            _subtitle = CalculatedFields.CreateCalculatedField(this, nameof(Subtitle), CalculateSubtitle);
            // Captures the constructor parameter, so it works even though the field is assigned a
            // few lines later.
            _isEnabledField = CalculatedFields.CreateCalculatedField(this, nameof(IsEnabled), () => isEmailConfirmedValueSource.Value && _currentAccountIsSharedWithMeValueSource.Value != true);
            _sendStatementByEmailValueSource.Invalidated += UpdateIsSelectedAndRefreshSubtitle;
            _currentAccountIsSharedWithMeValueSource.Invalidated += OnAccountIsSharedWithMeChanged;
            _isEmailConfirmedValueSource = isEmailConfirmedValueSource;
            // Email confirmation and sharing both feed IsEnabled, so one handler serves both.
            _isEmailConfirmedValueSource.Invalidated += OnAccountIsSharedWithMeChanged;
            UpdateIsSelectedAndRefreshSubtitle();
        }

        public string Subtitle => _subtitle.Value;

        public bool IsEmailNotificationsEnabled
        {
            get => _isEmailNotificationsEnabled.Get();
            set => _isEmailNotificationsEnabled.Set(value);
        }

        public string Title => MobileStrings.EmailAlerts_EmailStatements;

        public bool IsEnabled => _isEnabledField.Value;

        private void OnAccountIsSharedWithMeChanged()
        {
            _isEnabledField.Refresh();
        }

        private string CalculateSubtitle()
        {
            // Reads the toggle, so it must be refreshed whenever the toggle is assigned, as
            // UpdateIsSelectedAndRefreshSubtitle does.
            if (!IsEmailNotificationsEnabled)
            {
                return MobileStrings.EmailOff;
            }

            return MobileStrings.EmailOn;
        }

        private void OnIsEmailNotificationEnabledChanged(bool latestValue)
        {
            // Sends the new value at once; on failure the toggle is put back to the source's
            // value, so a failed switch to on returns to off if the source still reports false.
            _emailStatementAlertService.ModifyEmailStatementAlert(latestValue).OnFailure(_ => UpdateIsSelectedAndRefreshSubtitle());
        }

        private void UpdateIsSelectedAndRefreshSubtitle()
        {
            IsEmailNotificationsEnabled = _sendStatementByEmailValueSource.Value;
            _subtitle.Refresh();
        }

        /// <summary>
        /// Disposes only the toggle field and the shared-account source it created; the injected
        /// value sources are unsubscribed but not disposed.
        /// </summary>
        public void Dispose()
        {
            _currentAccountIsSharedWithMeValueSource.Invalidated -= OnAccountIsSharedWithMeChanged;
            _isEmailConfirmedValueSource.Invalidated -= OnAccountIsSharedWithMeChanged;
            _sendStatementByEmailValueSource.Invalidated -= UpdateIsSelectedAndRefreshSubtitle;
            _isEmailNotificationsEnabled.Dispose();
            _currentAccountIsSharedWithMeValueSource.Dispose();
        }
    }
}
