/*
 * Card for money deposited into a trading account. The constructor reads a DepositBlotterItem once
 * into display values: title, account text, a description built from that text, amounts with the
 * deposit currency, the note and the environment.
 */
using Core.Container.Attributes;
using Mobile.Domain.Account;
using Mobile.Domain.Analytic;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.CId.Account;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.Blotter.ValueSources;

namespace Mobile.ViewModels.Apps.Blotter.Items.Deposit
{
    /// <summary>
    /// Card for money paid into a trading account.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(IDepositItemViewModel))]
    public sealed class DepositItemViewModel : BlotterItemViewModelBase, IDepositItemViewModel
    {
        public DepositItemViewModel(DepositBlotterItem item, IBlotterTimeValueSourceFactory blotterTimeValueSourceFactory,
            IAnalyticService analyticService) : base(item, blotterTimeValueSourceFactory, analyticService)
        {
            Title = MobileStrings.DepositAsNoun;
            Account = item.TraderAccount?.GetAccountText();
            // Must follow the Account assignment. If the order were swapped, Account would still
            // be null here and the description would leave the account name blank.
            Description = string.Format(MobileStrings.TheRequestedAmountHasBeenDepositedToYour_0_Account, Account);
            // The transaction id shown is the item's balance history id.
            TransactionId = item.BalanceHistoryId;
            Balance = $"{item.Balance:N2} {item.TraderAccount?.DepositCurrency}";
            // Both the balance and the amount use two decimals and the account's deposit currency.
            // The currency part is empty when there is no trader account.
            Amount = $"{item.Amount:N2} {item.TraderAccount?.DepositCurrency}";
            Note = item.ExternalNote;
            EnvironmentType = item.TraderAccount.GetEnvironmentTypeOrDefault();
        }

        public string Title { get; }
        public string Account { get; }
        public string Description { get; }
        public long TransactionId { get; }
        public string Balance { get; }
        public string Amount { get; }
        public string Note { get; }
        public EnvironmentType EnvironmentType { get; }
    }
}
