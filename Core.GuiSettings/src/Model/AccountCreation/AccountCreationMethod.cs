/*
 * The creation routes that DemoAccountCreationMethod can select for demo accounts.
 */
namespace Core.GuiSettings.Model.AccountCreation
{
    public enum AccountCreationMethod
    {
        InApp,
        InnerMobileForm,
        AppForm,
        AccountCreationPage,
        CopyTradeWebSite,
        ExternalUrl
    }
}
