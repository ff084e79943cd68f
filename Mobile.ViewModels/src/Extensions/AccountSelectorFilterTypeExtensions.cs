/*
 * Maps an account selector filter choice to a repository filter over trader accounts.
 */
namespace Mobile.ViewModels.Extensions
{
    using System;
    using Mobile.Domain.CId.Account;
    using Mobile.Domain.Repositories.Collections.Filtering;
    using Mobile.ViewModels.Accounts.Selector;
    using Mobile.ViewModels.Apps.TradeApp.History;

    public static class AccountSelectorFilterTypeExtensions
    {
        public static IRepositoryItemsFilter<ICIdTraderAccount> ToRepositoryItemsFilter(this AccountSelectorFilterType selectorFilterType)
        {
            switch (selectorFilterType)
            {
                case AccountSelectorFilterType.AllAccounts:
                    return new AllItemsMatchFilter<ICIdTraderAccount>();
                
                case AccountSelectorFilterType.Live:
                    // Keeps only accounts whose IsLive flag is true, while AllAccounts passes
                    // every item through.
                    return new RepositoryItemsRelayFilter<ICIdTraderAccount>(credentials => credentials.IsLive);
                
                // Any enum value without a case here, including one added later, throws instead of
                // falling back to some filter.
                default:
                    throw new ArgumentOutOfRangeException(
                        $"Cannot create filter for account selector with {selectorFilterType}");
            }
        }
    }
}
