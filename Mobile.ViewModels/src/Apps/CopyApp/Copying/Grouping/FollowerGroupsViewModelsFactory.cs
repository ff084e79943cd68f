/*
 * Central factory that holds every dependency the copying list groups need and passes them to the
 * row constructors. CreateBrokerViewModel hands the broker row this factory itself, so the
 * broker's view model collection calls back into CreateExpandableParentAccountViewModel for each
 * filtered account. The parent account rows in turn build follower rows through the follower view
 * model factory. Both row types share the same follower repository, parent check service and
 * collection factories, so their filters agree on which account is parent to which follower.
 */
using Core.Container;
using Mobile.Domain.Async;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.Account;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.Domain.Copy.PlantStatuses;
using Mobile.Domain.Repositories.Collections.Filtering;
using Mobile.ViewModels.Apps.CopyApp.Copying.AccountSelector.Items;
using Mobile.ViewModels.Apps.CopyApp.Copying.PlantStatuses;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.Grouping
{
    /// <summary>
    /// Creates the broker and parent account groups of the copying list; each created view model
    /// belongs to the caller, which disposes it.
    /// </summary>
    public class FollowerGroupsViewModelsFactory : IFollowerGroupsViewModelsFactory
    {
        /// <summary>
        /// Used only by broker rows, as the source of their accounts.
        /// </summary>
        private readonly ICopyAccountsRepository _copyAccountsRepository;
        private readonly IFollowerRepository _followerRepository;
        private readonly IParentAccountCheckingService _parentAccountCheckingService;
        private readonly IFilteredRepositoryItemsCollectionFactory _filteredRepositoryItemsCollectionFactory;
        private readonly IViewModelCollectionFactory _viewModelCollectionFactory;
        /// <summary>
        /// This and the next field are used only by parent account rows, to build the follower and
        /// account view models beneath them.
        /// </summary>
        private readonly IFollowerViewModelFactory _followerViewModelFactory;
        private readonly IFactory<ICIdTraderAccount, IParentAccountSelectorItemViewModel> _parentAccountSelectorItemViewModelFactory;
        /// <summary>
        /// The plant status provider, the notification factory and the operation factory are needed
        /// only by broker rows.
        /// </summary>
        private readonly IPlantStatusProvider _plantStatusProvider;
        private readonly IFactory<PlantStatus, IPlantStatusTooltipNotification> _plantStatusNotificationFactory;
        private readonly ISingularAsyncOperationFactory _singularAsyncOperationFactory;
        /// <summary>
        /// Passed to the base class of both row types and, in broker rows, also used for the
        /// tooltip command.
        /// </summary>
        private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;

        public FollowerGroupsViewModelsFactory(ICopyAccountsRepository copyAccountsRepository,
            IFollowerRepository followerRepository,
            IParentAccountCheckingService parentAccountCheckingService,
            IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory,
            IViewModelCollectionFactory viewModelCollectionFactory,
            IFollowerViewModelFactory followerViewModelFactory,
            IFactory<ICIdTraderAccount, IParentAccountSelectorItemViewModel> parentAccountSelectorItemViewModelFactory,
            IPlantStatusProvider plantStatusProvider,
            IFactory<PlantStatus, IPlantStatusTooltipNotification> plantStatusNotificationFactory,
            ISingularAsyncOperationFactory singularAsyncOperationFactory,
            IMobileRelayCommandFactory mobileRelayCommandFactory)
        {
            _copyAccountsRepository = copyAccountsRepository;
            _followerRepository = followerRepository;
            _parentAccountCheckingService = parentAccountCheckingService;
            _filteredRepositoryItemsCollectionFactory = filteredRepositoryItemsCollectionFactory;
            _viewModelCollectionFactory = viewModelCollectionFactory;
            _followerViewModelFactory = followerViewModelFactory;
            _parentAccountSelectorItemViewModelFactory = parentAccountSelectorItemViewModelFactory;
            _plantStatusProvider = plantStatusProvider;
            _plantStatusNotificationFactory = plantStatusNotificationFactory;
            _singularAsyncOperationFactory = singularAsyncOperationFactory;
            _mobileRelayCommandFactory = mobileRelayCommandFactory;
        }

        public IBrokerViewModel CreateBrokerViewModel(BrokerAccountSelectorItem accountSelectorItem)
        {
            // Passes this so the broker row can create its parent account children. The broker row
            // starts its plant status fetch as soon as it is constructed.
            return new BrokerViewModel(accountSelectorItem, this, _copyAccountsRepository, _followerRepository, _parentAccountCheckingService,
                _filteredRepositoryItemsCollectionFactory, _viewModelCollectionFactory, _plantStatusProvider, _plantStatusNotificationFactory,
                _singularAsyncOperationFactory, _mobileRelayCommandFactory);
        }

        public IExpandableParentAccountViewModel CreateExpandableParentAccountViewModel(ICIdTraderAccount account)
        {
            // Called for each account that passes a broker row's filter, once per view model the
            // collection creates.
            return new ExpandableParentAccountViewModel(account, _followerRepository, _parentAccountCheckingService,
                _filteredRepositoryItemsCollectionFactory, _viewModelCollectionFactory, _followerViewModelFactory,
                _parentAccountSelectorItemViewModelFactory, _mobileRelayCommandFactory);
        }
    }
}
