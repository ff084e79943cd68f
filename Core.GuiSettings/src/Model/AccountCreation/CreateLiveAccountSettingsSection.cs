/*
 * Settings for extra live accounts: whether they are allowed, the creation method, the page
 * address, the permitted account types and the default leverage.
 */
namespace Core.GuiSettings.Model.AccountCreation
{
    public class CreateLiveAccountSettingsSection : ISettingsSection
    {
        public bool AllowCreationOfAdditionalLiveAccounts { get; set; }
        public AccountCreationMethod LiveAccountCreationMethod { get; set; }
        public string CreateAccountUrl { get; set; }
        public AccountType AllowedAccountTypes { get; set; }
        public int DefaultLeverage { get; set; }
    }
}
