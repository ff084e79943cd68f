/*
 * A property bag of broker pages and demo-account rules with no logic of its own. It holds
 * separate live and demo addresses for account creation, credential changes, deletion, deposits
 * and withdrawals, then flags and defaults for in-app demo accounts.
 */
using Core.GuiSettings.Model.AccountCreation;
using Core.GuiSettings.Model.PELLARO;

namespace Core.GuiSettings.Model
{
    public class BrokerOAuthSettingsSection : ISettingsSection
    {
        public string LiveAccountCreationPageUrl { get; set; }
        public string DemoAccountCreationPageUrl { get; set; }
        public string CredentialsChangingPageUrl { get; set; }
        public string AccountDeletionPageUrl { get; set; }
        public string LiveAccountsDepositPageUrl { get; set; }
        public string DemoAccountsDepositPageUrl { get; set; }
        public string LiveAccountsWithdrawalPageUrl { get; set; }
        public string DemoAccountsWithdrawalPageUrl { get; set; }
        public bool AllowDemoAccountsDeposit { get; set; }
        public bool AllowDemoAccountsWithdrawal { get; set; }
        public bool AllowCreationOfAdditionalDemoAccountsInBrokerOAuth { get; set; }
        public AccountCreationMethod AdditionalDemoAccountCreationMethod { get; set; }
        public AccountType InAppDemoAccountAllowedAccountTypes { get; set; }
        public int InAppDemoAccountDefaultLeverage { get; set; }
        /// <summary>
        /// The first demo account's method is kept apart from AdditionalDemoAccountCreationMethod,
        /// so the two can differ.
        /// </summary>
        public AccountCreationMethod FirstDemoAccountCreationMethod { get; set; }
        public EnvironmentType FirstAccountType { get; set; }
    }
}
