/*
 * A screen view model that lists linked trading accounts. It wraps the repository's accounts in a
 * collection of view models sorted by the injected comparer. When both shared-access build flags
 * are on, it layers the sharing-status grouped collection over that sorted collection, and it
 * exposes the result as Accounts. The comparer's order depends on the current account and on
 * account data, so the sorted collection is resorted whenever the current account changes or an
 * account is updated. Dispose detaches those handlers and disposes the collections.
 */
using System;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Repositories.Account;
using Mobile.Domain.User;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Instrumentation.Collections.Sorting;
using Mobile.ViewModels.Services.Analytic;

namespace Mobile.ViewModels.Accounts
{
    [Export(typeof (TradingAccountsViewModel), InstanceKind.UIThread)]
    public class TradingAccountsViewModel : ViewModel, INavigatableViewModel, ITitleProvider, IAnalyticIdProvider
    {
        static readonly ILogger _logger = LoggerFactory.GetClassLogger("TradingAccountsViewModel");
        readonly IBuildConfiguration _buildConfiguration;
        readonly ICurrentTraderAccountProvider _currentTraderAccountProvider;
        readonly ILoginableLinkedAccountRepository _loginableLinkedAccountRepository;
        readonly ISortedViewModelCollection<ITradingAccountViewModel> _sortedViewModelCollection;

        public TradingAccountsViewModel(ILoginableLinkedAccountRepository loginableLinkedAccountRepository, ICurrentTraderAccountProvider currentTraderAccountProvider, IViewModelCollectionFactory viewModelCollectionFactory, IFactory<ICIdTraderAccount, ITradingAccountViewModel> tradingAccountViewModelFactory, ITradingAccountsComparer tradingAccountsComparer, IFactory<IViewModelCollection<ITradingAccountItemViewModel>, ITradingAccountsGroupedViewModelCollection> tradingAccountsGroupedViewModelCollectionFactory, IBuildConfiguration buildConfiguration)
        {
            _loginableLinkedAccountRepository = loginableLinkedAccountRepository;
            _currentTraderAccountProvider = currentTraderAccountProvider;
            _buildConfiguration = buildConfiguration;

            // The factory turns each repository account into a view model, and the collection
            // keeps the view models in comparer order.
            _sortedViewModelCollection = viewModelCollectionFactory.CreateSorted<ICIdTraderAccount, ITradingAccountViewModel>(_loginableLinkedAccountRepository.Accounts,
                                                                                                                              tradingAccountViewModelFactory.Create,
                                                                                                                              tradingAccountsComparer);

            // Grouping applies only when both flags are true; otherwise the flat sorted collection
            // is exposed directly.
            IViewModelCollection<ITradingAccountGroupedViewModel> items = AccountsGroupingIsEnabled
                                                                              ? tradingAccountsGroupedViewModelCollectionFactory.Create(_sortedViewModelCollection)
                                                                              : _sortedViewModelCollection;
            Accounts = items.AsUIThreadCollection();

            // The Sort method group is attached directly. Dispose removes it with the same method
            // group, which matches because delegates compare by target and method.
            _currentTraderAccountProvider.CurrentTraderAccountChanged += _sortedViewModelCollection.Sort;
            _loginableLinkedAccountRepository.AccountUpdated += OnAccountUpdated;
            _logger.Info("Build configuration: IsSharedWithMeAccountsAreVisible={0} IsSharedAccessEnabled={1}",
                         _buildConfiguration.IsSharedWithMeAccountsAreVisible,
                         _buildConfiguration.IsSharedAccessEnabled);
        }

        public IUIThreadCollection<ITradingAccountGroupedViewModel> Accounts { get; }

        bool AccountsGroupingIsEnabled => _buildConfiguration.IsSharedWithMeAccountsAreVisible && _buildConfiguration.IsSharedAccessEnabled;

        #region Implementation of IAnalyticIdProvider

        public string AnalyticScreenId => "TradingAccounts";

        #endregion Implementation of IAnalyticIdProvider

        #region Implementation of ITitleProvider

        public string Title => MobileStrings.ManageTradingAccountsMenu;

        #endregion

        /// <summary>
        /// Resorts so that changed account data moves the account to its new position, then tells
        /// listeners through AccountsUpdated.
        /// </summary>
        void OnAccountUpdated(ICIdTraderAccount a)
        {
            _sortedViewModelCollection.Sort();

            AccountsUpdated.Raise();
        }

        public event Action AccountsUpdated;

        public void Dispose()
        {
            _currentTraderAccountProvider.CurrentTraderAccountChanged -= _sortedViewModelCollection.Sort;
            _loginableLinkedAccountRepository.AccountUpdated -= OnAccountUpdated;
            Accounts.Dispose();
            // With grouping on, Accounts wraps the grouped collection, so the sorted collection
            // beneath it is disposed here separately.
            if (AccountsGroupingIsEnabled)
                _sortedViewModelCollection.Dispose();
        }
    }
}
