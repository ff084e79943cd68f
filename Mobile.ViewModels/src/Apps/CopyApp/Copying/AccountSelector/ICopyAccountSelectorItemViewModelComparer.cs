/*
 * Orders two account selector items for display, using broker configuration and trading account
 * info as context. Any sort built on it needs results that are consistent, antisymmetric and
 * transitive, or the resulting order becomes unpredictable.
 */
using Core.BrokerConfiguration;
using Mobile.Domain.Account;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.Domain.Repositories.Collections.Sorting;
using Mobile.ViewModels.Apps.CopyApp.Copying.AccountSelector.Items;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.AccountSelector
{
    public interface ICopyAccountSelectorItemViewModelComparer
    {
        int Compare(ICopyAccountSelectorItemViewModel left,
                    ICopyAccountSelectorItemViewModel right,
                    IBrokerConfiguration brokerConfiguration,
                    ITradingAccountInfo tradingAccountInfo);
    }
}
