/*
 * Builds alert-screen parameters with no symbol. SymbolName stays null, so CreateNewAlertViewModel
 * uses the tablet chart's current symbol; the source is the main price alert tab.
 */
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert;

namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts.ParametersFactory
{
    public class NotSpecifiedSymbolCreateNewAlertViewModelParametersFactory : ICreateNewAlertViewModelParametersFactory
    {
        public CreateNewAlertViewModelParameters Create()
        {
            return new CreateNewAlertViewModelParameters()
            {
                ShowPriceAlertsTabWhenAlertCreated = false,
                NavigationSource = CreateNewAlertViewNavigationSource.MainPriceAlertTab
            };
        }
    }
}
