/*
 * Broker row that lists, as expandable child rows, the parent accounts on this broker's plant that
 * currently serve at least one follower. Accounts from the copy accounts repository pass through a
 * filter, and a view model collection turns each account that passes into a row through the groups
 * factory. Because the filter also reads the follower repository, each follower change calls
 * Refresh to run the filter again. Alongside this, a single async operation started in the
 * constructor fetches the plant status, and when one arrives it fills PlantStatusTitle and
 * InfoTooltipCommand.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Binding.Core;
using Core.Container;
using Core.Tools.Cancellation;
using Mobile.Domain.Async;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.Account;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.Domain.Copy.PlantStatuses;
using Mobile.Domain.Repositories.Collections.Filtering;
using Mobile.ViewModels.Apps.CopyApp.Copying.PlantStatuses;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.Grouping
{
    /// <summary>
    /// Broker row of the copying list; always expanded (it has no toggle), it lists the broker's
    /// parent accounts that have followers. The plant status title and tooltip come once the
    /// status arrives.
    /// </summary>
    public sealed class BrokerViewModel : ExpandableViewModelBase<IExpandableParentAccountViewModel>, IBrokerViewModel
    {
        private readonly BrokerAccountSelectorItem _brokerAccountSelectorItem;
        private readonly IFollowerRepository _followerRepository;
        private readonly IParentAccountCheckingService _parentAccountCheckingService;
        private readonly IPlantStatusProvider _plantStatusProvider;
        private readonly IFactory<PlantStatus, IPlantStatusTooltipNotification> _plantStatusNotificationFactory;
        private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;
        /// <summary>
        /// Accounts on this plant that are parent to some follower; this is the source that
        /// _accountViewModels mirrors.
        /// </summary>
        private readonly IFilteredRepositoryItemsCollection<ICIdTraderAccount> _accounts;
        private readonly IViewModelCollection<IExpandableParentAccountViewModel> _accountViewModels;
        /// <summary>
        /// Runs GetPlantStatusAsync; it is created and started once per row.
        /// </summary>
        private readonly ISingularAsyncOperation _getPlantStatusOperation;
        /// <summary>
        /// This field and the tooltip command stay null until a plant status arrives, and stay null
        /// for good if the provider returns none.
        /// </summary>
        private string _plantStatusTitle;
        private IMobileCommand _infoTooltipCommand;

        public BrokerViewModel(BrokerAccountSelectorItem brokerAccountSelectorItem,
            IFollowerGroupsViewModelsFactory followerGroupsViewModelsFactory,
            ICopyAccountsRepository copyAccountsRepository,
            IFollowerRepository followerRepository,
            IParentAccountCheckingService parentAccountCheckingService,
            IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory,
            IViewModelCollectionFactory viewModelCollectionFactory,
            IPlantStatusProvider plantStatusProvider,
            IFactory<PlantStatus, IPlantStatusTooltipNotification> plantStatusNotificationFactory,
            ISingularAsyncOperationFactory singularAsyncOperationFactory,
            IMobileRelayCommandFactory mobileRelayCommandFactory)
            : base(mobileRelayCommandFactory)
        {
            _brokerAccountSelectorItem = brokerAccountSelectorItem;
            _followerRepository = followerRepository;
            _parentAccountCheckingService = parentAccountCheckingService;
            _plantStatusProvider = plantStatusProvider;
            _plantStatusNotificationFactory = plantStatusNotificationFactory;
            _mobileRelayCommandFactory = mobileRelayCommandFactory;

            _accounts = filteredRepositoryItemsCollectionFactory.Create(copyAccountsRepository.Accounts,
                new RepositoryItemsRelayFilter<ICIdTraderAccount>(IsParentAccountWithFollowers));
            _accountViewModels = viewModelCollectionFactory.Create(_accounts, followerGroupsViewModelsFactory.CreateExpandableParentAccountViewModel);
            // Needed because the account filter reads followers. Without it, an account would keep
            // its row after its last follower goes, or would not appear when its first follower
            // comes.
            _followerRepository.Followers.Changed += OnFollowersChanged;

            IsExpanded = true;

            _getPlantStatusOperation = singularAsyncOperationFactory.Create(nameof(BrokerViewModel), GetPlantStatusAsync);
            // Started last, after all fields are set, because its result writes PlantStatusTitle
            // and InfoTooltipCommand.
            _getPlantStatusOperation.Start();
        }

        public string Name => _brokerAccountSelectorItem.Account.BrokerTitle;

        public string BrokerName => _brokerAccountSelectorItem.Account.BrokerName;

        public string PlantStatusTitle
        {
            get => _plantStatusTitle;
            private set => SetProperty(ref _plantStatusTitle, value);
        }

        public IMobileCommand InfoTooltipCommand
        {
            get => _infoTooltipCommand;
            private set => SetProperty(ref _infoTooltipCommand, value);
        }

        public override IEnumerable<IExpandableParentAccountViewModel> Items => _accountViewModels;

        private bool IsParentAccountWithFollowers(ICIdTraderAccount account)
        {
            // An account on another plant is dropped at once. An account on the same plant stays
            // only if the parent check passes for at least one follower. Each account scans the
            // followers, so one refresh costs up to accounts times followers checks.
            return account.PlantId == _brokerAccountSelectorItem.Account.PlantId
                   && _followerRepository.Followers.Any(follower => _parentAccountCheckingService.CheckIfAccountIsParentForFollower(account, follower));
        }

        private void OnFollowersChanged()
        {
            _accounts.Refresh();
        }

        private async Task GetPlantStatusAsync(IPublicCancellationToken cancellationToken)
        {
            var plantStatus = await _plantStatusProvider.GetPlantStatusAsync(_brokerAccountSelectorItem.Account.PlantId, cancellationToken);
            // A null status leaves the title and the tooltip command null.
            if (plantStatus == null)
                return;

            PlantStatusTitle = plantStatus.Value.ToPlantStatusTitle();
            // One notification is built here for the status and is reused by every execution of
            // the command.
            InfoTooltipCommand = _mobileRelayCommandFactory.Create(_plantStatusNotificationFactory.Create(plantStatus.Value).Show);
        }

        public override void Dispose()
        {
            // The plant status operation goes first. The follower handler is removed before
            // _accounts is disposed, so no later follower change refreshes a disposed collection.
            _getPlantStatusOperation.Dispose();
            _followerRepository.Followers.Changed -= OnFollowersChanged;
            // Row view models are disposed before the filtered collection they mirror.
            _accountViewModels.Dispose();
            _accounts.Dispose();
            // The command exists only if a status arrived.
            InfoTooltipCommand?.Dispose();
            base.Dispose();
        }
    }
}
