/*
 * Identifies where the create-new-alert view was opened from.
 */
namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert
{
    public enum CreateNewAlertViewNavigationSource
    {
        MainMenu,
        MainPriceAlertTab,
        SymbolPriceAlertTab
    }
}
