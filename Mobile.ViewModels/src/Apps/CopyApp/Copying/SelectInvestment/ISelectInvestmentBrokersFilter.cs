/*
 * Filters broker account selector items: MatchesTheFilter decides membership, and Changed signals
 * that earlier answers may no longer hold.
 */
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using System;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.SelectInvestment
{
    public interface ISelectInvestmentBrokersFilter : Mobile.Domain.Repositories.Collections.Filtering.IRepositoryItemsFilter<BrokerAccountSelectorItem>
    {
        bool MatchesTheFilter(BrokerAccountSelectorItem broker);
        event Action Changed;
    }
}
