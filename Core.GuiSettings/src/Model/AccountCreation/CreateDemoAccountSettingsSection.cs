/*
 * Demo account creation options held as plain properties with no checks. CreateAccountUrl is
 * stored apart from the chosen method, and the numeric defaults accept any value.
 */
namespace Core.GuiSettings.Model.AccountCreation
{
    public class CreateDemoAccountSettingsSection : ISettingsSection
    {
        public bool AllowCreationOfAdditionalDemoAccounts { get; set; }
        public AccountCreationMethod DemoAccountCreationMethod { get; set; }
        public string CreateAccountUrl { get; set; }
        public AccountType AllowedAccountTypes { get; set; }
        public int DefaultLeverage { get; set; }
        public decimal DefaultDeposit { get; set; }
        public long TutorialWeekdaySymbolId { get; set; }
        public long TutorialWeekendSymbolId { get; set; }
    }
}
