/*
 * Builds the copying tab from the brokers repository. Brokers are filtered down to those whose
 * account shares a plant id with at least one follower, wrapped in broker view models sorted by
 * name, and exposed as an expandable list. The loading, empty and badge fields are computed once
 * and recomputed only in OnFollowersChanged. That method runs on both a followers change and the
 * repository's Ready event, and it also refreshes the broker filter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.Domain.Extensions;
using Mobile.Domain.Repositories.Collections.Filtering;
using Mobile.ViewModels.Apps.CopyApp.Copying.Grouping;
using Mobile.ViewModels.Apps.CopyApp.Copying.TabToolbarItems;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Instrumentation.Collections.Sorting;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Apps.CopyApp.Copying
{
    /// <summary>
    /// Followers grouped by broker, then by parent account, in an expandable list. Only brokers
    /// with an account that follows a strategy are listed, in broker name order. The badge counts
    /// the followers.
    /// </summary>
    [Export(InstanceKind.SingleInstance, "Copy", typeof(ICopyingTabViewModel))]
    public sealed class CopyingTabViewModel : ViewModel, ICopyingTabViewModel
    {
        private readonly IFollowerRepository _followerRepository;
        private readonly IFilteredRepositoryItemsCollection<BrokerAccountSelectorItem> _filteredBrokers;
        private readonly ISortedViewModelCollection<IBrokerViewModel> _brokers;
        private readonly IExpandableCollectionAdapter _brokersExpandableCollection;
        private readonly ICalculatedField<bool> _isLoadingField;
        private readonly ICalculatedField<bool> _isListEmptyField;
        private readonly ICalculatedField<string> _badgeTextField;
        private readonly IToolbarItemViewModel[] _toolbarItems;

        public CopyingTabViewModel(
            IFollowerRepository followerRepository,
            IBrokersRepository brokersRepository,
            IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory,
            IViewModelCollectionFactory viewModelCollectionFactory,
            IExpandableCollectionAdapterFactory expandableCollectionAdapterFactory,
            IFollowerGroupsViewModelsFactory followerGroupsViewModelsFactory,
            IFactory<IFollowersFilterToolbarItemViewModel> followersFilterToolbarItemViewModelFactory)
        {
            _followerRepository = followerRepository;

            // The filter is checked again only when Refresh is called, so a change to the
            // followers shows up in the broker list only after OnFollowersChanged.
            _filteredBrokers = filteredRepositoryItemsCollectionFactory.Create(brokersRepository.Items,
                new RepositoryItemsRelayFilter<BrokerAccountSelectorItem>(HasFollowers));

            // Broker names are compared with OrdinalIgnoreCase. For example, "alpha" sorts before
            // "Beta", and "ABC" and "abc" count as equal.
            _brokers = viewModelCollectionFactory.CreateSorted<BrokerAccountSelectorItem, IBrokerViewModel>(
                _filteredBrokers,
                followerGroupsViewModelsFactory.CreateBrokerViewModel,
                new ItemsRelayComparer<IBrokerViewModel>((left, right) => string.Compare(left.BrokerName, right.BrokerName, StringComparison.OrdinalIgnoreCase)));

            // The sorted broker view models are exposed as an expandable list for the view.
            _brokersExpandableCollection = expandableCollectionAdapterFactory.Create<object>(_brokers);

            _toolbarItems = new IToolbarItemViewModel[] { followersFilterToolbarItemViewModelFactory.Create() };

            // True for as long as the follower repository is not ready.
            _isLoadingField = this.CreateCalculatedField(nameof(IsLoading), () => _followerRepository.IsNotReady());
            // Requires the repository to be ready, so IsLoading and IsListEmpty are never true at
            // the same time.
            _isListEmptyField = this.CreateCalculatedField(nameof(IsListEmpty), () => !_followerRepository.IsNotReady() && !_followerRepository.Followers.Any());
            _badgeTextField = this.CreateCalculatedField(nameof(BadgeText), CalculateBadgeText);

            // One handler serves both events. Ready covers followers that were loaded before the
            // repository reported ready.
            _followerRepository.Followers.Changed += OnFollowersChanged;
            _followerRepository.Ready += OnFollowersChanged;
        }

        public IExpandableCollectionAdapter BrokersExpandableCollection => _brokersExpandableCollection;

        public bool IsLoading => _isLoadingField.Value;

        public bool IsListEmpty => _isListEmptyField.Value;

        public string BadgeText => _badgeTextField.Value;

        /// <summary>
        /// The enum member's name is used as the title text.
        /// </summary>
        public string Title => CopyAppTabKind.Copying.ToString();

        public string AnalyticScreenId => "Copying";

        /// <summary>
        /// This tab shows no info message.
        /// </summary>
        public string TabInfoMessage => null;

        public IReadOnlyCollection<IToolbarItemViewModel> TabToolbarItemViewModelCollection => _toolbarItems;

        public event Action ToolbarItemsChanged;

        /// <summary>A broker is listed while one of its accounts follows a strategy.</summary>
        private bool HasFollowers(BrokerAccountSelectorItem broker)
        {
            // A broker without an account is never listed.
            var account = broker.Account;
            // Matching is by plant id alone. One follower on an account with the same plant id is
            // enough to list the broker.
            return account != null && _followerRepository.Followers.Any(follower => follower.PlantId == account.PlantId);
        }

        private string CalculateBadgeText()
        {
            var count = _followerRepository.Followers.Count();
            // For example, three followers give "3", and none gives null, so no badge text is
            // shown.
            return count > 0 ? count.ToString() : null;
        }

        private void OnFollowersChanged()
        {
            // The brokers are refreshed before the computed fields, which read the same follower
            // collection.
            _filteredBrokers.Refresh();
            _isLoadingField.Refresh();
            _isListEmptyField.Refresh();
            _badgeTextField.Refresh();
        }

        public void Dispose()
        {
            _followerRepository.Followers.Changed -= OnFollowersChanged;
            _followerRepository.Ready -= OnFollowersChanged;
            // Only the toolbar items that implement IDisposable are disposed.
            foreach (var toolbarItem in _toolbarItems.OfType<IDisposable>())
            {
                toolbarItem.Dispose();
            }

            // The sorted view collection is disposed before the filtered collection it was built
            // on.
            _brokers.Dispose();
            _filteredBrokers.Dispose();
        }
    }
}
