/*
 * Settings screen model listing push and email alerts and margin-call alerts, alongside an
 * accounts selector covering all accounts. The alert collections come from a shared factory and
 * are rebuilt whenever its readiness changes. The old ones are disposed and cleared first, and new
 * ones are created only while the factory reports ready. ShowMarginCallsTitle is a calculated
 * field refreshed from the MarginCallAlerts setter.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Application.Ready;
using Mobile.ViewModels.Accounts.Selector;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Settings.Alerts
{
    [Export(InstanceKind.Transient, typeof(ICurrentTradeAccountNotificationsSettingsViewModel))]
    public class CurrentTradeAccountNotificationsSettingsViewModel : ViewModel, ICurrentTradeAccountNotificationsSettingsViewModel
    {
        private readonly IPushAndEmailAlertViewModelCollectionFactory _pushAndEmailAlertViewModelCollectionFactory;
        private readonly ICalculatedField<bool> _showMarginCallsTitle;
        private IEnumerable<IEmailAlertViewModel> _alerts;
        private IEnumerable<IMarginCallEmailAlertViewModel> _marginCallAlerts;

        public CurrentTradeAccountNotificationsSettingsViewModel(
            IPushAndEmailAlertViewModelCollectionFactory pushAndEmailAlertViewModelCollectionFactory,
            ILinkedAccountsSelectorViewModelFactory linkedAccountsSelectorViewModelFactory)
        {
            _pushAndEmailAlertViewModelCollectionFactory = pushAndEmailAlertViewModelCollectionFactory;
            _pushAndEmailAlertViewModelCollectionFactory.IsReadyChanged += TryToRecreatePushAndEmailAlertsViewModel;

            // True only when a non-null, non-empty margin-call collection is present, so the
            // heading hides while alerts are cleared or none were created.
            _showMarginCallsTitle = CalculatedFields.CreateCalculatedField(this, nameof(ShowMarginCallsTitle), () => MarginCallAlerts != null && MarginCallAlerts.Any());

            TradeAccountsViewModel = linkedAccountsSelectorViewModelFactory.Create(AccountSelectorFilterType.AllAccounts);

            // Called once here because IsReadyChanged only reports later transitions; a factory
            // that is already ready would otherwise leave the lists empty.
            TryToRecreatePushAndEmailAlertsViewModel();
        }

        public ILinkedAccountsSelectorViewModel TradeAccountsViewModel { get; }

        public IEnumerable<IEmailAlertViewModel> Alerts
        {
            get => _alerts;
            private set
            {
                if (Equals(_alerts, value)) return;
                _alerts = value;
                RaisePropertyChanged();
            }
        }

        public IEnumerable<IMarginCallEmailAlertViewModel> MarginCallAlerts
        {
            get => _marginCallAlerts;
            private set
            {
                if (Equals(_marginCallAlerts, value)) return;
                _marginCallAlerts = value;
                RaisePropertyChanged();
                // The calculated field depends on MarginCallAlerts, so it is refreshed after every
                // assignment, including the reset to null.
                _showMarginCallsTitle.Refresh();
            }
        }

        public bool ShowMarginCallsTitle => _showMarginCallsTitle.Value;

        private void TryToRecreatePushAndEmailAlertsViewModel()
        {
            // Disposal happens before the readiness check, so when the factory becomes not ready
            // the lists are left null rather than stale.
            DisposeAlerts();

            if (!_pushAndEmailAlertViewModelCollectionFactory.IsReady)
            {
                return;
            }

            Alerts = _pushAndEmailAlertViewModelCollectionFactory.CreateAlerts();
            MarginCallAlerts = _pushAndEmailAlertViewModelCollectionFactory.CreateMarginCallAlerts();
        }

        private void DisposeAlerts()
        {
            // The view models are disposed before their references are dropped; setting the
            // properties to null then notifies bindings through RaisePropertyChanged.
            Alerts?.DisposeAll();
            MarginCallAlerts?.DisposeAll();

            Alerts = null;
            MarginCallAlerts = null;
        }

        public void Dispose()
        {
            // Unsubscribing first keeps a late readiness change from recreating alerts after they
            // have been disposed.
            _pushAndEmailAlertViewModelCollectionFactory.IsReadyChanged -= TryToRecreatePushAndEmailAlertsViewModel;

            DisposeAlerts();

            TradeAccountsViewModel.Dispose();
        }
    }
}
