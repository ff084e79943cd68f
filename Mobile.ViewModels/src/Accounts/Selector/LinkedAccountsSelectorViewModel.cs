/*
 * Builds the list of linked accounts shown in the account picker and tracks which one is current.
 * Accounts flow from the visible enabled repository through a filter and into a sorted collection
 * of per-account view models. From there they pass, optionally, into a grouped collection, then
 * into a wrapper that supplies a dummy item, and finally into a UI-thread collection.
 * CurrentAccount is re-resolved from the last logged-in user's login, environment and plant
 * whenever that user or the list changes, with the dummy as fallback. Picking another account
 * starts a login through a singular async operation, and a failed login re-resolves the selection
 * from the last logged-in user information.
 */
using Mobile.Domain.Promises;
using Core.Binding.Core;
using Core.Container;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Instrumentation;
using JetBrains.Annotations;
using Mobile.Domain.Analytic;
using Mobile.Domain.Analytic.Events;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Async;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Connection;
using Mobile.Domain.Repositories;
using Mobile.Domain.Repositories.Account;
using Mobile.Domain.Repositories.Collections.Filtering;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Instrumentation.Collections.Sorting;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.PickerPage;
using Mobile.ViewModels.Services;
using System;
using System.Threading.Tasks;
using System.Linq;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Accounts.Selector
{
    /// <summary>
    /// Carries no Export attribute; LinkedAccountsSelectorViewModelFactory builds instances and
    /// supplies the account filter on each call.
    /// </summary>
    [PublicAPI]
    public class LinkedAccountsSelectorViewModel : Base.ViewModel, ILinkedAccountsSelectorViewModel
    {
        #region Fields

        private readonly IDefaultItemCollectionWrapper<ITradingAccountGroupedViewModel> _accounts;
        private readonly IAnalyticService _analyticService;
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly IConnectionManager _connectionManager;
        /// <summary>
        /// Holds the current selection; it is created with OnCurrentAccountChanged as its change
        /// callback, which starts the login.
        /// </summary>
        private readonly IMobileThreadSafeField<ILinkedAccountViewModel> _currentAccountField;
        /// <summary>
        /// Fallback item returned when no account matches the logged-in user; it is also the
        /// default item given to the wrapper.
        /// </summary>
        private readonly ILinkedAccountViewModel _dummyLinkedAccountViewModel;
        private readonly IFilteredRepositoryItemsCollection<ICIdTraderAccount> _filteredAccounts;
        private readonly ILastLoggedInUserInformationService _lastLoggedInUserInformationService;
        private readonly ISingularAsyncOperation _loginToAccountOperation;
        private readonly IMainMenuVisibilityService _mainMenuVisibilityService;
        private readonly ISortedViewModelCollection<ILinkedAccountViewModel> _sortedViewModels;
        /// <summary>
        /// Broker title last used for sorting, compared on each user update to decide whether to
        /// re-sort.
        /// </summary>
        private string _currentBrokerTitle;

        #endregion

        #region .ctor

        public LinkedAccountsSelectorViewModel(
            IRepositoryItemsFilter<ICIdTraderAccount> accountRepositoryItemsFilter,
            IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory,
            IVisibleEnabledLinkedAccountRepository visibleEnabledLinkedAccountRepository,
            ILastLoggedInUserInformationService lastLoggedInUserInformationService,
            IConnectionManager connectionManager,
            IMainMenuVisibilityService mainMenuVisibilityService,
            IViewModelCollectionFactory viewModelCollectionFactory,
            IFactory<IDummyLinkedAccountViewModel> dummyLinkedAccountsViewModelFactory,
            IFactory<ICIdTraderAccount, ILinkedAccountViewModel> linkedAccountViewModelFactory,
            IDefaultItemCollectionWrapperFactory defaultItemCollectionWrapperFactory,
            IAnalyticService analyticService,
            IPickerNavigationCommandFactory pickerNavigationCommandFactory,
            IFactory<IViewModelCollection<ITradingAccountItemViewModel>, ITradingAccountsGroupedViewModelCollection>
                tradingAccountsGroupedViewModelCollectionFactory,
            ILinkedAccountViewModelComparer linkedAccountViewModelComparer,
            ISingularAsyncOperationFactory singularAsyncOperationFactory,
            IBuildConfiguration buildConfiguration)
        {
            _lastLoggedInUserInformationService = lastLoggedInUserInformationService;
            _mainMenuVisibilityService = mainMenuVisibilityService;
            _analyticService = analyticService;
            _buildConfiguration = buildConfiguration;
            _connectionManager = connectionManager;
            _dummyLinkedAccountViewModel = dummyLinkedAccountsViewModelFactory.Create();
            _filteredAccounts = filteredRepositoryItemsCollectionFactory.Create(visibleEnabledLinkedAccountRepository.Accounts, accountRepositoryItemsFilter);
            // The linked-account factory builds one view model per filtered account, the comparer
            // orders them, and nameof(Title) is passed to the sorted collection as well.
            _sortedViewModels = viewModelCollectionFactory.CreateSorted(_filteredAccounts, linkedAccountViewModelFactory.Create, linkedAccountViewModelComparer, nameof(ILinkedAccountViewModel.Title));
            // Grouping is used only when shared-with-me visibility and shared access are both
            // enabled; otherwise the sorted collection itself goes to the wrapper.
            IViewModelCollection<ITradingAccountGroupedViewModel> collectionForUI = AccountsGroupingIsEnabled ?
                tradingAccountsGroupedViewModelCollectionFactory.Create(_sortedViewModels) :
                _sortedViewModels;
            _accounts = defaultItemCollectionWrapperFactory.Create(collectionForUI, _dummyLinkedAccountViewModel);
            Accounts = _accounts.AsUIThreadCollection<ITradingAccountGroupedViewModel>();
            // Must be created after _accounts is assigned, because GetCurrentAccount searches
            // _accounts to supply the initial value.
            _currentAccountField = MobileThreadSafeFields.CreateMutable(this, GetCurrentAccount(), OnCurrentAccountChanged);
            _loginToAccountOperation = singularAsyncOperationFactory.Create(nameof(LinkedAccountsSelectorViewModel), LoginToAccount);
            // The picker's chosen item is cast to ILinkedAccountViewModel and assigned to
            // CurrentAccount; the other lambdas give the picker its title, its items and the
            // current selection.
            SelectAccountCommand = pickerNavigationCommandFactory.Create<ITradingAccountGroupedViewModel>(result => CurrentAccount = (ILinkedAccountViewModel) result, () => MobileStrings.AccountNumber, () => _accounts, () => CurrentAccount);
            // Seeded before subscribing, so the first user update re-sorts only if the broker
            // title has changed since construction.
            _currentBrokerTitle = _lastLoggedInUserInformationService.BrokerTitle;
            _lastLoggedInUserInformationService.Updated += UpdateCurrentAccount;
            _lastLoggedInUserInformationService.Updated += SortViewModelsIfNeeded;
            // Both an update of the logged-in account (raised once its login, environment and
            // plant are all written) and a change to the account list can move the current
            // account, so each one re-resolves it.
            _accounts.Changed += UpdateCurrentAccount;
            UpdateCurrentAccount();
            _logger.Info("Build configuration: IsSharedWithMeAccountsAreVisible={0} IsSharedAccessEnabled={1}", _buildConfiguration.IsSharedWithMeAccountsAreVisible, _buildConfiguration.IsSharedAccessEnabled);
        }

        private bool AccountsGroupingIsEnabled => _buildConfiguration.IsSharedWithMeAccountsAreVisible && _buildConfiguration.IsSharedAccessEnabled;

        #endregion

        #region Implementation of ILinkedAccountsSelectorViewModel

        public UIThreadCollection<ITradingAccountGroupedViewModel> Accounts { get; }

        public ILinkedAccountViewModel CurrentAccount
        {
            get => _currentAccountField.Get();
            set => _currentAccountField.Set(value, nameof(CurrentAccount));
        }

        public IMobileCommand SelectAccountCommand { get; }

        #endregion

        private void SortViewModelsIfNeeded()
        {
            // Example: with "A" cached and "B" now reported, the cache becomes "B" and the list is
            // re-sorted; a later update still reporting "B" returns here without sorting.
            if (_currentBrokerTitle == _lastLoggedInUserInformationService.BrokerTitle)
                return;

            _currentBrokerTitle = _lastLoggedInUserInformationService.BrokerTitle;
            _sortedViewModels.Sort();
        }

        /// <summary>
        /// A null view model, or one whose Account is null, starts nothing; otherwise the account
        /// is handed to the operation that was created with LoginToAccount.
        /// </summary>
        private void OnCurrentAccountChanged(ILinkedAccountViewModel accountViewModel)
        {
            var account = accountViewModel?.Account;
            if (account == null)
                return;

            _loginToAccountOperation.Start(account, null);
        }

        private async Task LoginToAccount([NotNull] object value, IPublicCancellationToken cancellationToken)
        {
            // Returns early for a value that is not an account, or for the account already logged
            // in by login, environment and plant, so re-selecting or re-resolving the current
            // account never reconnects.
            if (!(value is ICIdTraderAccount account) ||
                (account.TraderLogin == _lastLoggedInUserInformationService.Login) &&
                (account.Environment == _lastLoggedInUserInformationService.Environment) &&
                (account.PlantId == _lastLoggedInUserInformationService.PlantId))
                return;

            _logger.Info("LoginToAccount with PellaRo");
            // The main menu is closed before the login is awaited.
            _mainMenuVisibilityService.IsOpened = false;
            var result = await _connectionManager.LoginToServerWithExistingAccount(account);
            // On success the only remaining step is an analytics event with the trader id and
            // environment, because the selection already points at the new account.
            if (result.Succeed)
                _analyticService.Track(new MobileAccountSwitchedAnalyticEvent(account.TraderId, account.Environment));
            else
            {
                // This method leaves the last logged-in information unchanged, so on failure
                // re-resolving from it moves the selection off the account that failed.
                var viewModel = GetCurrentAccount();
                _currentAccountField.Set(viewModel, nameof(CurrentAccount));
            }
        }

        private ILinkedAccountViewModel GetCurrentAccount()
        {
            // Matches by TraderLogin, Environment and PlantId, so the same login on another
            // environment is not taken; group headers and the dummy do not match because the cast
            // to ILinkedAccountViewModel fails or their Account is null.
            var selectedAccount = _accounts.FirstOrDefault(x =>
            {
                var candidate = (x as ILinkedAccountViewModel)?.Account;
                return candidate != null &&
                       candidate.TraderLogin == _lastLoggedInUserInformationService.Login &&
                       candidate.Environment == _lastLoggedInUserInformationService.Environment &&
                       candidate.PlantId == _lastLoggedInUserInformationService.PlantId;
            }) as ILinkedAccountViewModel;
            // Diagnostic output only: when test tools are on, the list is non-empty, a login is
            // known and the server is authenticated, a missing match is logged along with every
            // listed login.
            if (Core.Tools.Instrumentation.TestTools.AreEnabled && selectedAccount == null && _accounts.Count > 0 && _lastLoggedInUserInformationService.Login != null && _connectionManager.Server.State == ServerConnectionState.Authenticated)
            {
                _logger.Info($"Current account {_lastLoggedInUserInformationService.Login} not found");
                _logger.Info("Accounts:");
                foreach (var account in _accounts)
                    _logger.Info($"  {(account as ILinkedAccountViewModel)?.Account?.TraderLogin}");
            }

            // The dummy stands in when nothing matches.
            return selectedAccount ?? _dummyLinkedAccountViewModel;
        }

        private void UpdateCurrentAccount() => _currentAccountField.Set(GetCurrentAccount(), nameof(CurrentAccount));

        /// <summary>
        /// The three handlers are detached first, so no update re-resolves the selection while the
        /// collections are being disposed.
        /// </summary>
        public void Dispose()
        {
            _lastLoggedInUserInformationService.Updated -= UpdateCurrentAccount;
            _lastLoggedInUserInformationService.Updated -= SortViewModelsIfNeeded;
            _accounts.Changed -= UpdateCurrentAccount;
            
            Accounts.Dispose();
            SelectAccountCommand.Dispose();
            _loginToAccountOperation.Dispose();
            _currentAccountField.Dispose();
            _filteredAccounts.Dispose();
            _dummyLinkedAccountViewModel.Dispose();

            // _sortedViewModels is disposed here only when grouping is on; with grouping off, it
            // is the same collection that was handed to the wrapper.
            if (AccountsGroupingIsEnabled)
                _sortedViewModels.Dispose();
        }

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(
#pragma warning disable CA1506 // Avoid excessive class coupling
            nameof(LinkedAccountsSelectorViewModel));
#pragma warning restore CA1506 // Avoid excessive class coupling
    }
}
