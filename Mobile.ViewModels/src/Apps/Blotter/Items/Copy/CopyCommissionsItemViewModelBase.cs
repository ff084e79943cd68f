/*
 * Shared base for the paid and received commission cards. The constructor turns a
 * CopyCommissionsBlotterItem into display strings once. The amount, balance, management fee and
 * performance fee all go through FormatMoney, so they share one format and the account's deposit
 * currency. Amount stays protected because each subclass exposes it under its own name, PaidAmount
 * or ReceivedAmount.
 */
using Mobile.Domain.Account;
using Mobile.Domain.Analytic;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.CId.Account;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.Blotter.ValueSources;

namespace Mobile.ViewModels.Apps.Blotter.Items.Copy
{
    /// <summary>
    /// What the paid and received commission cards share; amounts are in the account's deposit
    /// currency.
    /// </summary>
    public abstract class CopyCommissionsItemViewModelBase : BlotterItemViewModelBase
    {
        protected CopyCommissionsItemViewModelBase(CopyCommissionsBlotterItem item, IBlotterTimeValueSourceFactory blotterTimeValueSourceFactory,
            IAnalyticService analyticService) : base(item, blotterTimeValueSourceFactory, analyticService)
        {
            Title = MobileStrings.Commission;
            Amount = FormatMoney(item.Amount, item);
            // Uses a null-conditional call, so an item without a trader account gives a null
            // Account.
            Account = item.TraderAccount?.GetAccountText();
            Description = item.StrategyProviderName;
            CurrentBalance = FormatMoney(item.Balance, item);
            ManagementFee = FormatMoney(item.ManagementFee, item);
            PerformanceFee = FormatMoney(item.PerformanceFee, item);
            EnvironmentType = item.TraderAccount.GetEnvironmentTypeOrDefault();
        }

        /// <summary>
        /// Protected; subclasses expose it under a public name that fits their card.
        /// </summary>
        protected string Amount { get; }
        public string Title { get; }
        public string Account { get; }
        public string Description { get; }
        public string CurrentBalance { get; }
        public string ManagementFee { get; }
        public string PerformanceFee { get; }
        public EnvironmentType EnvironmentType { get; }

        /// <summary>
        /// Formats with N2, meaning group separators and two decimals in the current culture,
        /// followed by the deposit currency. For example, 1234.5 with USD gives "1,234.50 USD"
        /// under an English culture. With no trader account the currency part is empty, which
        /// leaves "1,234.50 " with a trailing space.
        /// </summary>
        private static string FormatMoney(decimal value, CopyCommissionsBlotterItem item)
        {
            return $"{value:N2} {item.TraderAccount?.DepositCurrency}";
        }
    }
}
