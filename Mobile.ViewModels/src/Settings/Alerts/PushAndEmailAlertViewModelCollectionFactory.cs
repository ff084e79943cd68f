/*
 * Builds the alert view models for the settings screen from the email-alert and margin-call
 * repositories, and reports readiness through a monitor created over both repositories.
 * CreateAlerts walks a fixed sequence of alert types in display order, building a view model for
 * each one the repository has and collecting the ones it lacks. Any missing type other than daily
 * account status is logged as an error and triggers a relaunch message box. CreateMarginCallAlerts
 * builds one view model per allowed margin-call level, skipping levels whose email alert is
 * absent.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Account;
using Mobile.Domain.CId.EmailAlerts;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.ViewModels.Settings.Alerts
{
    [Export(InstanceKind.Singleton, typeof(IPushAndEmailAlertViewModelCollectionFactory))]
    public class PushAndEmailAlertViewModelCollectionFactory : ReadyStatusProviderBase, IPushAndEmailAlertViewModelCollectionFactory
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(PushAndEmailAlertViewModelCollectionFactory));
        private readonly ICIdEmailAlertRepository _cIdEmailAlertRepository;
        private readonly ICIdMarginCallRepository _cIdMarginCallRepository;
        private readonly IDialogService _dialogService;
        private readonly IFactory<IEmailStatementSettingViewModel> _emailStatementAlertViewModelFactory;
        private readonly IBuildConfiguration _elronexBuildConfiguration;
        private readonly IMarginCallAlertLevelsProvider _marginCallAlertLevelsProvider;
        private readonly IPushAndEmailAlertViewModelFactory _pushAndEmailAlertViewModelFactory;
        private readonly IReadyStatusMonitor _readyStatusMonitor;

        public PushAndEmailAlertViewModelCollectionFactory(IBuildConfiguration elronexBuildConfiguration,
            IFactory<IEmailStatementSettingViewModel> emailStatementAlertViewModelFactory,
            ICIdEmailAlertRepository cIdEmailAlertRepository,
            IMarginCallAlertLevelsProvider marginCallAlertLevelsProvider,
            IPushAndEmailAlertViewModelFactory pushAndEmailAlertViewModelFactory,
            ICIdMarginCallRepository cIdMarginCallRepository,
            IReadyStatusMonitorFactory readyStatusMonitorFactory,
            IDialogService dialogService)
            : base(ThreadKind.Any)
        {
            _elronexBuildConfiguration = elronexBuildConfiguration;
            _pushAndEmailAlertViewModelFactory = pushAndEmailAlertViewModelFactory;
            _emailStatementAlertViewModelFactory = emailStatementAlertViewModelFactory;
            _cIdEmailAlertRepository = cIdEmailAlertRepository;
            _marginCallAlertLevelsProvider = marginCallAlertLevelsProvider;
            _cIdMarginCallRepository = cIdMarginCallRepository;
            _dialogService = dialogService;

            // IsReady mirrors the monitor's combined readiness of both repositories and is set
            // immediately, so the initial state is correct before any change event.
            _readyStatusMonitor = readyStatusMonitorFactory.Create(cIdMarginCallRepository, cIdEmailAlertRepository);
            _readyStatusMonitor.IsReadyChanged += UpdateIsReady;

            UpdateIsReady();
        }

        public IReadOnlyCollection<IEmailAlertViewModel> CreateAlerts()
        {
            var (alerts, missingAlertTypes) = TryCreateAlertsInternal();

            if (missingAlertTypes.Count != 0)
            {
                // A missing daily account status alert alone is tolerated silently. Any other
                // missing type triggers the logs and the dialog, but the alerts that were found
                // are still returned.
                if (missingAlertTypes.Any(alertType => alertType != EmailAlertType.DailyAccountStatus))
                {
                    _logger.Info($"Could not find following alerts: {missingAlertTypes.JoinToString(", ")}");
                    _logger.Error("CId error - missing alerts");

                    // The message box call is not awaited, so CreateAlerts returns without waiting
                    // for the user to dismiss it.
                    _dialogService.ShowMessageBoxAsync(MobileStrings.Error_WithExclamationPoint,
                        MobileStrings.ErrorReportHasBeenSent_PleaseRelaunchApplication,
                        MobileStrings.OK,
                        PublicCancellationToken.None);
                }
            }

            return alerts;
        }

        public IReadOnlyCollection<IMarginCallEmailAlertViewModel> CreateMarginCallAlerts()
        {
            // Nulls from levels without an email alert are removed, so the array can be shorter
            // than the allowed index list or empty.
            return _marginCallAlertLevelsProvider.GetAllowedIndexes()
                .Select(TryToCreateMarginCallAlertViewModel)
                .ExceptNull()
                .ToArray();
        }

        private void UpdateIsReady()
        {
            IsReady = _readyStatusMonitor.IsReady;
        }

        private IMarginCallEmailAlertViewModel? TryToCreateMarginCallAlertViewModel(int index)
        {
            var alertType = _marginCallAlertLevelsProvider.GetEmailAlertTypeByIndex(index);
            if (!TryFindEmailAlert(alertType, out var alert))
            {
                return null;
            }

            // First throws if the margin-call repository has no notification of this type, even
            // when the email alert itself was found.
            var notification = _cIdMarginCallRepository.Notifications.First(n => n.NotificationType == alertType);
            // The title is built lazily from the level index; for index 2, the number 2 is
            // formatted into the margin-call title string each time the title is read.
            return _pushAndEmailAlertViewModelFactory.CreateMarginCallAlertViewModel(notification, alert, () => string.Format(MobileStrings.EmailAlertsSetings_MarginCall_0, index));
        }

        private (IReadOnlyCollection<IEmailAlertViewModel> alerts, IReadOnlyCollection<EmailAlertType> missingAlertTypes) TryCreateAlertsInternal()
        {
            // The order of the Add calls below is the order the settings screen receives. The
            // email statement entry is added in every case and is never reported missing.
            var alerts = new List<IEmailAlertViewModel>();
            var missingAlertTypes = new List<EmailAlertType>();
            CreatePushAndEmailAlertViewModel(alerts, missingAlertTypes, () => MobileStrings.EmailAlerts_TakeProfit, EmailAlertType.TakeProfit);
            CreatePushAndEmailAlertViewModel(alerts, missingAlertTypes, () => MobileStrings.EmailAlerts_StopLoss, EmailAlertType.StopLoss);
            CreatePushAndEmailAlertViewModel(alerts, missingAlertTypes, () => MobileStrings.PendingOrderFilled, EmailAlertType.PendingOrderFilled);

            // Stop-out and daily account status use dedicated factory methods instead of the
            // generic title-based one, but a missing alert is recorded the same way.
            if (TryFindEmailAlert(EmailAlertType.StopOut, out var stopOut))
            {
                alerts.Add(_pushAndEmailAlertViewModelFactory.CreateStopOutAlertViewModel(stopOut));
            }
            else
            {
                missingAlertTypes.Add(EmailAlertType.StopOut);
            }

            // Elronex broker builds leave out deposits and withdrawals entirely. The type is then
            // not counted as missing either.
            if (!_elronexBuildConfiguration.IsElronexBroker)
            {
                CreatePushAndEmailAlertViewModel(alerts, missingAlertTypes, () => MobileStrings.EmailAlerts_DepositsWithdrawals, EmailAlertType.DepositOrWithdrawal);
            }

            alerts.Add(_emailStatementAlertViewModelFactory.Create());
            CreatePushAndEmailAlertViewModel(alerts, missingAlertTypes, () => MobileStrings.PriceAlerts, EmailAlertType.Rate);

            if (TryFindEmailAlert(EmailAlertType.DailyAccountStatus, out var dailyNotification))
            {
                alerts.Add(_pushAndEmailAlertViewModelFactory.CreateDailyAccountStatusAlertViewModel(dailyNotification));
            }
            else
            {
                missingAlertTypes.Add(EmailAlertType.DailyAccountStatus);
            }

            return (alerts, missingAlertTypes);
        }

        /// <summary>
        /// Adds the view model when the repository has the alert and otherwise records the type as
        /// missing; both lists are filled in place.
        /// </summary>
        private void CreatePushAndEmailAlertViewModel(ICollection<IEmailAlertViewModel> alertViewModels,
            List<EmailAlertType> missingAlertTypes,
            Func<string> titleGetter,
            EmailAlertType alertType)
        {
            if (TryFindEmailAlert(alertType, out var alert))
            {
                alertViewModels.Add(_pushAndEmailAlertViewModelFactory.CreateAlertViewModel(alert, titleGetter));
            }
            else
            {
                missingAlertTypes.Add(alertType);
            }
        }

        private bool TryFindEmailAlert(EmailAlertType alertType, [NotNullWhen(true)] out ICIdEmailAlert? alert)
        {
            return _cIdEmailAlertRepository.TryGetEmailAlert(alertType, out alert);
        }

        public void Dispose()
        {
            // Unsubscribing before disposing the monitor keeps a final readiness change from
            // writing IsReady during teardown.
            _readyStatusMonitor.IsReadyChanged -= UpdateIsReady;
            _readyStatusMonitor.Dispose();
        }
    }
}
