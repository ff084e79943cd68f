/*
 * Builds the same alert-screen parameters as the symbol-context variant, but for a symbol name
 * that is fixed when the factory is constructed. The screen opens from the symbol's price alert
 * tab and stays put after an alert is created.
 */
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert;

namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts.ParametersFactory
{
    public class NewAlertViewModelParametersFromSymbolNameFactory : ICreateNewAlertViewModelParametersFactory
    {
        private readonly string _symbolName;

        public NewAlertViewModelParametersFromSymbolNameFactory(string symbolName)
        {
            _symbolName = symbolName;
        }

        public CreateNewAlertViewModelParameters Create()
        {
            return new CreateNewAlertViewModelParameters()
            {
                SymbolName = _symbolName,
                ShowPriceAlertsTabWhenAlertCreated = false,
                NavigationSource = CreateNewAlertViewNavigationSource.SymbolPriceAlertTab
            };
        }
    }
}
