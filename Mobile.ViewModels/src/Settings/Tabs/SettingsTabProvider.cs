/*
 * Builds the four settings tabs once, after trading account info is ready, and exposes them
 * filtered for the current account. The constructor subscribes to account switches, starts a
 * refresh operation and registers for culture changes. Each account switch restarts the same
 * refresh, which reuses the existing tabs and only recomputes the filtered list. IsReady is false
 * while a refresh runs and true once the filtered list is set. Dispose detaches both listeners,
 * unregisters and disposes the tab view models if they were built, and disposes the refresh
 * operation.
 */
using Core.Container.Attributes;
using Core.Container;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Tools.Threading;
using Mobile.Domain.Account;
using Mobile.Domain.Async;
using Mobile.Domain.Localization;
using Mobile.Domain.Extensions;
using Core.Tools.Cancellation;
using Mobile.ViewModels.Settings.Alerts;
using Mobile.ViewModels.Settings.AssetsSettings;
using Mobile.ViewModels.Settings.QuickTrade;
using Mobile.Domain.Application.Ready;
using Mobile.ViewModels.Services.Navigation.Registry;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Extensions;

namespace Mobile.ViewModels.Settings.Tabs
{
    [Export(InstanceKind.Transient, typeof(ISettingsTabProvider))]
    public class SettingsTabProvider : ReadyStatusProviderBase, ISettingsTabProvider, ICurrentCultureChangedListener
    {
        private readonly ITradingAccountSwitchedEventSource _accountSwitchedEventSource;
        private readonly IActiveTabViewModelRegistry _activeTabViewModelRegistry;
        private readonly IFactory<IAlertsSettingsTabViewModel> _alertSettingsTabViewModelFactory;
        private readonly IFactory<IAssetsSettingsTabViewModel> _assetSettingsViewModelFactory;
        private readonly ICurrentCultureService _currentCultureService;
        private readonly IFactory<IGeneralSettingsTabViewModel> _generalSettingsViewModelFactory;
        private readonly IQuickTradeSettingsTabViewModelFactory _quickTradeSettingsViewModelFactory;
        private readonly ISingularAsyncOperation _refreshTabsOperation;
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;

        /// <summary>
        /// Null until the first refresh builds the tabs; the culture handler and Dispose both check
        /// for that.
        /// </summary>
        private SettingTab[] _tabs;
        private ITabViewModel[] _tabViewModels;

        /// <summary>
        /// Starts empty so consumers can read it before the first refresh finishes.
        /// </summary>
        public IEnumerable<ITabViewModel> FilteredTabViewModels { get; private set; } = Array.Empty<ITabViewModel>();
        /// <summary>
        /// Maps each tab kind to the runtime type of its view model; filled once, on the first
        /// refresh.
        /// </summary>
        public Dictionary<SettingTabKind, Type> TabTypeByKind { get; private set; } = new Dictionary<SettingTabKind, Type>();

        public SettingsTabProvider(
            IActiveTabViewModelRegistry activeTabViewModelRegistry,
            IFactory<IGeneralSettingsTabViewModel> generalSettingsViewModelFactory,
            IFactory<IAlertsSettingsTabViewModel> alertSettingsTabViewModelFactory,
            IFactory<IAssetsSettingsTabViewModel> assetSettingsViewModelFactory,
            IQuickTradeSettingsTabViewModelFactory quickTradeSettingsViewModelFactory,
            ITradingAccountInfoRepository tradingAccountInfoRepository,
            ITradingAccountSwitchedEventSource accountSwitchedEventSource,
            ISingularAsyncOperationFactory singularAsyncOperationFactory,
            ICurrentCultureService currentCultureService)
            : base(ThreadKind.Global)
        {
            _activeTabViewModelRegistry = activeTabViewModelRegistry;
            _generalSettingsViewModelFactory = generalSettingsViewModelFactory;
            _alertSettingsTabViewModelFactory = alertSettingsTabViewModelFactory;
            _assetSettingsViewModelFactory = assetSettingsViewModelFactory;
            _quickTradeSettingsViewModelFactory = quickTradeSettingsViewModelFactory;
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            _accountSwitchedEventSource = accountSwitchedEventSource;
            _currentCultureService = currentCultureService;

            _accountSwitchedEventSource.AccountSwitched += OnAccountSwitched;

            _refreshTabsOperation = singularAsyncOperationFactory.Create("SettingsTabProvider", RefreshTabs);
            // Runs the first refresh right away; it waits inside for the account repository to be
            // ready.
            _refreshTabsOperation.Start(null, null);

            _currentCultureService.CurrentCultureChangedEvent.AddListener(this, true);
        }

        public void OnCurrentCultureChanged()
        {
            // A culture change can arrive before the first refresh has built the tabs; there is
            // nothing to notify then.
            if (_tabs == null)
            {
                return;
            }

            foreach (var tab in _tabs)
            {
                // Raises a change for Title so bound views read each tab's title again.
                tab.ViewModel.RaisePropertyChanged(nameof(tab.ViewModel.Title));
            }
        }

        private async Task RefreshTabs(IPublicCancellationToken cancellationToken)
        {
            // Cleared first so that a refresh caused by an account switch reports not ready until
            // the filtered list is replaced.
            IsReady = false;

            // The filter reads TradingAccountInfo, so it must not run before the repository is
            // ready.
            await _tradingAccountInfoRepository.ReadyAsync(cancellationToken);

            // Tabs are built only on the first run; later runs keep the same view models and their
            // registrations.
            if (_tabs == null)
            {
                _tabs = CreateTabs().ToArray();
                _tabViewModels = _tabs.Select(t => t.ViewModel).ToArray();

                _activeTabViewModelRegistry.RegisterAll(_tabViewModels);

                // ToDictionary throws on a repeated kind; CreateTabs yields each kind once.
                TabTypeByKind = _tabs.ToDictionary(t => t.TabKind, t => t.ViewModel.GetType());
            }

            // Recomputed on every run because the result depends on the current account.
            FilteredTabViewModels = GetFilteredTabViewModelsCollection(_tabs);

            IsReady = true;
        }

        private void OnAccountSwitched()
        {
            _refreshTabsOperation.Start(null, null);
        }

        private IEnumerable<ITabViewModel> GetFilteredTabViewModelsCollection(SettingTab[] allTabs)
        {
            // Every tab except Assets is always kept. Assets is kept only when the account is
            // neither fake spread betting nor of type Lots. For example, a Lots account gets
            // General, Alerts and QuickTrade. ToArray takes a snapshot, so later account changes
            // don't alter this list.
            return allTabs
                .Where(t => t.TabKind != SettingTabKind.Assets ||
                            (!_tradingAccountInfoRepository.TradingAccountInfo.IsFakeSpreadBetting &&
                             _tradingAccountInfoRepository.TradingAccountInfo.TraderAccountType != AccountType.Lots))
                .Select(x => x.ViewModel)
                .ToArray();
        }

        private IEnumerable<SettingTab> CreateTabs()
        {
            // Lazy iterator: each factory runs only when enumerated, here once through ToArray.
            // The yield order sets the tab order.
            IGeneralSettingsTabViewModel generalSettingsViewModel = _generalSettingsViewModelFactory.Create();
            yield return new SettingTab(SettingTabKind.General, generalSettingsViewModel);

            IAlertsSettingsTabViewModel alertsSettingsViewModel = _alertSettingsTabViewModelFactory.Create();
            yield return new SettingTab(SettingTabKind.Alerts, alertsSettingsViewModel);

            IAssetsSettingsTabViewModel assetsSettingsViewModel = _assetSettingsViewModelFactory.Create();
            yield return new SettingTab(SettingTabKind.Assets, assetsSettingsViewModel);

            IQuickTradeSettingsTabViewModel quickTradeSettingsViewModel = _quickTradeSettingsViewModelFactory.Create();
            yield return new SettingTab(SettingTabKind.QuickTrade, quickTradeSettingsViewModel);
        }

        public void Dispose()
        {
            _currentCultureService.CurrentCultureChangedEvent.RemoveListener(this);

            _accountSwitchedEventSource.AccountSwitched -= OnAccountSwitched;

            // Still null if Dispose runs before the first refresh has built the tabs.
            if (_tabViewModels != null)
            {
                _activeTabViewModelRegistry.UnregisterAndDisposeAll(_tabViewModels);
            }

            _refreshTabsOperation.Dispose();
        }
    }
}
