/*
 * Represents one broker group in the select-investment dialog. It filters the follower repository
 * with a per-broker filter built from the shared context. Each matching follower becomes an
 * account row that shares the same context, and the rows are kept sorted by the account comparer
 * and exposed as a UI-thread collection. Alongside this, a single async operation fetches the
 * broker's plant status, and Title is updated when the status arrives. Dispose releases the
 * operation and then the collections in the reverse of their creation order.
 */
using Core.Binding.Core;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Domain.Async;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.Domain.Copy.PlantStatuses;
using Mobile.Domain.Repositories.Collections.Filtering;
using Mobile.ViewModels.Apps.CopyApp.Copying.PlantStatuses;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Instrumentation.Collections.Sorting;
using System;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.SelectInvestment
{
    [Export(InstanceKind.Request, typeof(ISelectInvestmentBrokerViewModel))]
    public sealed class SelectInvestmentBrokerViewModel :
        ViewModel,
        ISelectInvestmentBrokerViewModel
    {
        /// <summary>
        /// Supplies the broker name, the title prefix and the PlantId used for the status lookup.
        /// </summary>
        private readonly BrokerAccountSelectorItem _brokerAccountSelectorItem;
        private readonly IFilteredRepositoryItemsCollection<IFollower> _filteredFollowers;
        private readonly ISingularAsyncOperation _getPlantStatusOperation;
        private readonly IPlantStatusProvider _plantStatusProvider;
        /// <summary>
        /// Null until GetPlantStatusAsync stores a status title. It stays null if the provider
        /// returns no status.
        /// </summary>
        private string _plantStatusTitle;

        public SelectInvestmentBrokerViewModel(
            BrokerAccountSelectorItem brokerAccountSelectorItem,
            ISelectInvestmentContext selectInvestmentContext,
            IPlantStatusProvider plantStatusProvider,
            ISingularAsyncOperationFactory singularAsyncOperationFactory,
            IFollowerRepository followerRepository,
            IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory,
            IFactory<BrokerAccountSelectorItem, ISelectInvestmentContext, ISelectInvestmentFollowersFilter> selectInvestmentFollowersFilterFactory,
            IViewModelCollectionFactory viewModelCollectionFactory,
            IFactory<IFollower, ISelectInvestmentContext, ISelectInvestmentAccountViewModel> selectInvestmentAccountViewModelFactory,
            ISelectInvestmentAccountViewModelComparer selectInvestmentAccountViewModelComparer)
            : base()
        {
            _brokerAccountSelectorItem = brokerAccountSelectorItem;
            _plantStatusProvider = plantStatusProvider;

            BrokerName = brokerAccountSelectorItem.Account.BrokerName;

            // Built with the same follower filter factory that SelectInvestmentBrokersFilter uses,
            // so this group shows the same followers that caused the broker to be listed.
            _filteredFollowers = filteredRepositoryItemsCollectionFactory.Create(
                followerRepository.Followers,
                selectInvestmentFollowersFilterFactory.Create(brokerAccountSelectorItem, selectInvestmentContext));

            // Each row receives the shared context, so a click in any group completes the one task
            // owned by the dialog.
            ISortedViewModelCollection<ISelectInvestmentAccountViewModel> accounts =
                viewModelCollectionFactory.CreateSorted<IFollower, ISelectInvestmentAccountViewModel>(
                    _filteredFollowers,
                    follower => selectInvestmentAccountViewModelFactory.Create(follower, selectInvestmentContext),
                    selectInvestmentAccountViewModelComparer);

            // Only the UI-thread wrapper is kept, and Dispose disposes the wrapper rather than the
            // inner sorted collection.
            Accounts = accounts.AsUIThreadCollection();

            // Started from the constructor, so the status fetch begins as soon as the group is
            // created.
            _getPlantStatusOperation = singularAsyncOperationFactory.Create(nameof(SelectInvestmentBrokerViewModel), GetPlantStatusAsync);
            _getPlantStatusOperation.Start();
        }

        /// <summary>
        /// Computed on every read and raised as changed when the status arrives. Before the status
        /// arrives, or when none arrives, the null suffix concatenates as empty, giving "BrokerTitle - ".
        /// </summary>
        public string Title => _brokerAccountSelectorItem.Account.BrokerTitle + " - " + _plantStatusTitle;
        /// <summary>
        /// Read by BrokerViewModelComparer to place the current broker's group first.
        /// </summary>
        public string BrokerName { get; }
        public IUIThreadCollection<ISelectInvestmentAccountViewModel> Accounts { get; }

        private async Task GetPlantStatusAsync(IPublicCancellationToken cancellationToken)
        {
            // The lookup is keyed by the broker account's PlantId and uses the operation's
            // cancellation token.
            PlantStatus? plantStatus = await _plantStatusProvider.GetPlantStatusAsync(_brokerAccountSelectorItem.Account.PlantId, cancellationToken);
            // With no status, the title keeps its empty suffix and no change notification is
            // raised.
            if (plantStatus == null)
                return;

            _plantStatusTitle = plantStatus.Value.ToPlantStatusTitle();
            // Title is computed on each read, so raising its change is enough for bindings to pick
            // up the new suffix.
            RaisePropertyChanged(nameof(Title));
        }

        public void Dispose()
        {
            // The fetch operation goes first. Then Accounts is released before _filteredFollowers,
            // because Accounts is built on top of the filtered collection.
            _getPlantStatusOperation.Dispose();
            Accounts.Dispose();
            _filteredFollowers.Dispose();
        }
    }
}
