namespace Core.GuiSettings.Model.AccountCreation
{
    public enum AccountCreationMethod
    {
        AccountCreationPage,
        AppForm,
        CopyTradeWebSite,
        ExternalUrl,
        InApp,
        InnerMobileForm,
        Webview
    }
}
