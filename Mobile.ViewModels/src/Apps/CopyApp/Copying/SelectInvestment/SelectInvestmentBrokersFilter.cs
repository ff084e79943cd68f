/*
 * Decides which brokers appear in the select-investment dialog. A broker passes only when at least
 * one follower in the repository matches the follower filter built for that broker and the shared
 * context. SelectInvestmentBrokerViewModel uses the same factory to build its own filter, so a
 * broker that passes here has followers to show under it.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.Domain.Repositories.Collections.Filtering;
using System;
using System.Linq;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.SelectInvestment
{
    [Export(InstanceKind.Request, typeof(ISelectInvestmentBrokersFilter))]
    public class SelectInvestmentBrokersFilter : ISelectInvestmentBrokersFilter
    {
        private readonly IFollowerRepository _followerRepository;
        private readonly ISelectInvestmentContext _selectInvestmentContext;
        private readonly IFactory<BrokerAccountSelectorItem, ISelectInvestmentContext, ISelectInvestmentFollowersFilter> _selectInvestmentFollowersFilterFactory;

        public SelectInvestmentBrokersFilter(
            ISelectInvestmentContext selectInvestmentContext,
            IFollowerRepository followerRepository,
            IFactory<BrokerAccountSelectorItem, ISelectInvestmentContext, ISelectInvestmentFollowersFilter> selectInvestmentFollowersFilterFactory)
        {
            _selectInvestmentContext = selectInvestmentContext;
            _followerRepository = followerRepository;
            _selectInvestmentFollowersFilterFactory = selectInvestmentFollowersFilterFactory;
        }

        public bool MatchesTheFilter(BrokerAccountSelectorItem broker)
        {
            // A fresh filter is created on every call and is not cached, so each check uses the
            // broker passed in.
            ISelectInvestmentFollowersFilter filter = _selectInvestmentFollowersFilterFactory.Create(broker, _selectInvestmentContext);

            // Any stops at the first matching follower. An empty follower repository yields false,
            // which hides the broker.
            return _followerRepository.Followers.Any(f => filter.MatchesTheFilter(f));
        }

        public event Action Changed;
    }
}
