/*
 * Parent account row holding a selector item view model for the account, which also supplies its
 * name. It also holds a filtered list of the followers for which this account is the parent, and
 * each such follower becomes a follower view model through the view model collection. All three
 * parts are created in the constructor and disposed together.
 */
using System.Collections.Generic;
using Core.Container;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.Account;
using Mobile.Domain.Repositories.Collections.Filtering;
using Mobile.ViewModels.Apps.CopyApp.Copying.AccountSelector.Items;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.Grouping
{
    /// <summary>
    /// Parent account row of the copying list; expands to the followers copying through it.
    /// </summary>
    public sealed class ExpandableParentAccountViewModel : ExpandableViewModelBase<IFollowerViewModel>, IExpandableParentAccountViewModel
    {
        private readonly IFilteredRepositoryItemsCollection<IFollower> _followers;
        private readonly IViewModelCollection<IFollowerViewModel> _followerViewModels;

        public ExpandableParentAccountViewModel(ICIdTraderAccount account,
            IFollowerRepository followerRepository,
            IParentAccountCheckingService parentAccountCheckingService,
            IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory,
            IViewModelCollectionFactory viewModelCollectionFactory,
            IFollowerViewModelFactory followerViewModelFactory,
            IFactory<ICIdTraderAccount, IParentAccountSelectorItemViewModel> parentAccountSelectorItemViewModelFactory,
            IMobileRelayCommandFactory mobileRelayCommandFactory)
            : base(mobileRelayCommandFactory)
        {
            // Name reads this view model's Title, so it must exist before Name is used.
            AccountViewModel = parentAccountSelectorItemViewModelFactory.Create(account);
            // The filter lambda captures account and parentAccountCheckingService; this row never
            // calls Refresh on it itself.
            _followers = filteredRepositoryItemsCollectionFactory.Create(followerRepository.Followers,
                new RepositoryItemsRelayFilter<IFollower>(follower => parentAccountCheckingService.CheckIfAccountIsParentForFollower(account, follower)));
            // Each follower row is created with the parent account's deposit currency and its
            // digit count.
            _followerViewModels = viewModelCollectionFactory.Create(_followers,
                follower => followerViewModelFactory.Create(follower, account.DepositCurrency, account.DepositCurrencyDigits));
        }

        public string Name => AccountViewModel.Title;

        public IParentAccountSelectorItemViewModel AccountViewModel { get; }

        public override IEnumerable<IFollowerViewModel> Items => _followerViewModels;

        public override void Dispose()
        {
            // Rows are disposed before the filtered collection they mirror, then the account view
            // model, then the base.
            _followerViewModels.Dispose();
            _followers.Dispose();
            AccountViewModel.Dispose();
            base.Dispose();
        }
    }
}
