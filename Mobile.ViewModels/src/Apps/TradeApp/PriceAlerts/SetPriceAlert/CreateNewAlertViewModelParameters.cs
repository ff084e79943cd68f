/*
 * Parameters for opening the create-alert screen; the default values describe opening from the
 * main menu and switching to the price alerts tab after an alert is created.
 */
namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert
{
    public class CreateNewAlertViewModelParameters
    {
        public CreateNewAlertViewModelParameters()
        {
            ShowPriceAlertsTabWhenAlertCreated = true;
            NavigationSource = CreateNewAlertViewNavigationSource.MainMenu;
        }

        /// <summary>
        /// Null leaves the choice of symbol to CreateNewAlertViewModel, which falls back to the
        /// tablet chart's symbol.
        /// </summary>
        public string? SymbolName { get; set; }
        public bool ShowPriceAlertsTabWhenAlertCreated { get; set; }
        public CreateNewAlertViewNavigationSource NavigationSource { get; set; }
    }
}
