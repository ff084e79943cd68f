/*
 * Creates account selector view models on demand. Its constructor receives every shared service
 * and factory the selector needs and keeps them in fields. Each call to Create builds a new
 * LinkedAccountsSelectorViewModel from those fields plus a repository filter derived from the
 * requested filter type, so selectors share services but not state. Each selector subscribes to
 * the shared last logged-in user service and detaches only in its own Dispose, so the caller that
 * creates a selector owns it and must dispose it.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.Analytic;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Async;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Connection;
using Mobile.Domain.Repositories.Account;
using Mobile.Domain.Repositories.Collections.Filtering;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.PickerPage;
using Mobile.ViewModels.Services;

namespace Mobile.ViewModels.Accounts.Selector
{
    [Export(InstanceKind.Dependency, typeof(ILinkedAccountsSelectorViewModelFactory))]
    public class LinkedAccountsSelectorViewModelFactory: ILinkedAccountsSelectorViewModelFactory
    {
        /// <summary>
        /// Each field mirrors one selector constructor argument, and Create is the only reader of
        /// any of them.
        /// </summary>
        private readonly IAnalyticService _analyticService;
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly IConnectionManager _connectionManager;
        private readonly IDefaultItemCollectionWrapperFactory _defaultItemCollectionWrapperFactory;
        /// <summary>
        /// Passed through so that each selector creates its own dummy item, which that selector
        /// disposes.
        /// </summary>
        private readonly IFactory<IDummyLinkedAccountViewModel> _dummyLinkedAccountsViewModelFactory;
        private readonly IFilteredRepositoryItemsCollectionFactory _filteredRepositoryItemsCollectionFactory;
        private readonly ILastLoggedInUserInformationService _lastLoggedInUserInformationService;
        private readonly ILinkedAccountViewModelComparer _linkedAccountViewModelComparer;
        /// <summary>
        /// Each selector uses this factory to build one item view model per filtered account.
        /// </summary>
        private readonly IFactory<ICIdTraderAccount, ILinkedAccountViewModel> _linkedAccountViewModelFactory;
        private readonly IMainMenuVisibilityService _mainMenuVisibilityService;
        private readonly IPickerNavigationCommandFactory _pickerNavigationCommandFactory;
        private readonly ISingularAsyncOperationFactory _singularAsyncOperationFactory;
        private readonly IFactory<IViewModelCollection<ITradingAccountItemViewModel>, ITradingAccountsGroupedViewModelCollection> _tradingAccountsGroupedViewModelCollectionFactory;
        private readonly IViewModelCollectionFactory _viewModelCollectionFactory;
        private readonly IVisibleEnabledLinkedAccountRepository _visibleEnabledLinkedAccountRepository;

        /// <summary>
        /// Only stores the dependencies; no selector exists until Create is called.
        /// </summary>
        public LinkedAccountsSelectorViewModelFactory(IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory,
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
            _filteredRepositoryItemsCollectionFactory = filteredRepositoryItemsCollectionFactory;
            _visibleEnabledLinkedAccountRepository = visibleEnabledLinkedAccountRepository;
            _lastLoggedInUserInformationService = lastLoggedInUserInformationService;
            _connectionManager = connectionManager;
            _mainMenuVisibilityService = mainMenuVisibilityService;
            _viewModelCollectionFactory = viewModelCollectionFactory;
            _dummyLinkedAccountsViewModelFactory = dummyLinkedAccountsViewModelFactory;
            _linkedAccountViewModelFactory = linkedAccountViewModelFactory;
            _defaultItemCollectionWrapperFactory = defaultItemCollectionWrapperFactory;
            _analyticService = analyticService;
            _pickerNavigationCommandFactory = pickerNavigationCommandFactory;
            _tradingAccountsGroupedViewModelCollectionFactory = tradingAccountsGroupedViewModelCollectionFactory;
            _linkedAccountViewModelComparer = linkedAccountViewModelComparer;
            _singularAsyncOperationFactory = singularAsyncOperationFactory;
            _buildConfiguration = buildConfiguration;
        }

        #region Implementation of ILinkedAccountsSelectorViewModelFactory

        /// <summary>
        /// Example: Create() with no argument uses AllAccounts. The filter type is turned into a
        /// repository items filter by ToRepositoryItemsFilter and passed first, followed by the
        /// stored dependencies in the selector constructor's order. Each call returns a new
        /// instance that reads the current logged-in user and account list while it is constructed.
        /// </summary>
        public ILinkedAccountsSelectorViewModel Create(AccountSelectorFilterType filterType = AccountSelectorFilterType.AllAccounts) =>
            new LinkedAccountsSelectorViewModel(filterType.ToRepositoryItemsFilter(), _filteredRepositoryItemsCollectionFactory,
                _visibleEnabledLinkedAccountRepository, _lastLoggedInUserInformationService, _connectionManager, _mainMenuVisibilityService,
                _viewModelCollectionFactory, _dummyLinkedAccountsViewModelFactory, _linkedAccountViewModelFactory, 
                _defaultItemCollectionWrapperFactory, _analyticService, _pickerNavigationCommandFactory, 
                _tradingAccountsGroupedViewModelCollectionFactory, _linkedAccountViewModelComparer, 
                _singularAsyncOperationFactory, _buildConfiguration);

        #endregion
    }
}
