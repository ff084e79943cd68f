/*
 * Answers each follower query fresh, with no caching. The strategy id is read from the context on
 * every call, so a changed selection takes effect on the next check.
 */
using System;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.SelectInvestment
{
    /// <summary>
    /// Followers of the selected strategy that copy into the broker item's account.
    /// </summary>
    public class SelectInvestmentFollowersFilter : ISelectInvestmentFollowersFilter
    {
        private readonly BrokerAccountSelectorItem _broker;
        private readonly ISelectInvestmentContext _selectInvestmentContext;

        public SelectInvestmentFollowersFilter(BrokerAccountSelectorItem broker, ISelectInvestmentContext selectInvestmentContext)
        {
            _broker = broker;
            _selectInvestmentContext = selectInvestmentContext;
        }

        public event Action Changed;

        public bool MatchesTheFilter(IFollower follower)
        {
            // A follower without a strategy provider never matches. The trader login and the plant
            // id must both equal the broker account's values.
            return follower.StrategyProvider != null
                && follower.StrategyProvider.Id == _selectInvestmentContext.SelectedStrategyId
                && follower.TraderLogin == _broker.Account.TraderLogin
                && follower.PlantId == _broker.Account.PlantId;
        }
    }
}
