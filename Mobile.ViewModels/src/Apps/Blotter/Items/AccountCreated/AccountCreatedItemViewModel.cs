/*
 * Turns an account-created feed item into a card whose values are read once in the constructor and
 * never change: the live flag, the deposit currency, the formatted leverage and the localized
 * account type.
 */
using Core.Container.Attributes;
using Mobile.Domain.Account;
using Mobile.Domain.Analytic;
using Mobile.Domain.Blotter.Events;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.Blotter.ValueSources;

namespace Mobile.ViewModels.Apps.Blotter.Items.AccountCreated
{
    /// <summary>
    /// Card for a newly opened trading account.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(IAccountCreatedItemViewModel))]
    public sealed class AccountCreatedItemViewModel : BlotterItemViewModelBase, IAccountCreatedItemViewModel
    {
        public AccountCreatedItemViewModel(AccountCreatedItem item, IBlotterTimeValueSourceFactory blotterTimeValueSourceFactory,
            IAnalyticService analyticService) : base(item, blotterTimeValueSourceFactory, analyticService)
        {
            Title = MobileStrings.AccountCreated;
            IsLive = item.IsLive;
            DepositCurrency = item.DepositCurrency;
            // The 0.## format keeps up to two decimals and drops trailing zeros. For example,
            // leverage 100 gives "1:100" and 33.333 gives "1:33.33".
            Leverage = $"1:{item.Leverage:0.##}";
            AccountTypeString = item.AccountType.ToLocalizedString();
        }

        public string Title { get; }
        public bool IsLive { get; }
        public string DepositCurrency { get; }
        public string Leverage { get; }
        public string AccountTypeString { get; }
    }
}
