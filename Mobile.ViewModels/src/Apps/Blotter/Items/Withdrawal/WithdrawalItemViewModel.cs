/*
 * Turns one withdrawal blotter item into fixed display strings in the constructor. The properties
 * are get-only, so a changed item needs a new view model. Behavior shared by blotter cards comes
 * from the base, which also receives the item, the time value source factory and the analytic
 * service.
 */
using Core.Container.Attributes;
using Mobile.Domain.Account;
using Mobile.Domain.Analytic;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.CId.Account;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.Blotter.ValueSources;

namespace Mobile.ViewModels.Apps.Blotter.Items.Withdrawal
{
    /// <summary>
    /// Card for money withdrawn from a trading account.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(IWithdrawalItemViewModel))]
    public sealed class WithdrawalItemViewModel : BlotterItemViewModelBase, IWithdrawalItemViewModel
    {
        public WithdrawalItemViewModel(WithdrawalBlotterItem item, IBlotterTimeValueSourceFactory blotterTimeValueSourceFactory,
            IAnalyticService analyticService) : base(item, blotterTimeValueSourceFactory, analyticService)
        {
            Title = MobileStrings.WithdrawalAsNoun;
            // When the item has no trader account this is null, and string.Format on the next line
            // then puts an empty string in place of the account.
            Account = item.TraderAccount?.GetAccountText();
            Description = string.Format(MobileStrings.TheRequestedAmountHasBeenWithdrawnFromYour_0_Account, Account);
            TransactionId = item.BalanceHistoryId;
            // N2 gives two decimals with culture group separators. For example, 1234.5 with
            // deposit currency USD gives "1,234.50 USD" in an English culture. With no trader
            // account the string ends in a space.
            Balance = $"{item.Balance:N2} {item.TraderAccount?.DepositCurrency}";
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
