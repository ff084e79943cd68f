/*
 * Builds alert-screen parameters for the symbol held in a symbol context, so the screen opens from
 * the symbol's price alert tab without switching to the price alerts tab after an alert is
 * created.
 */
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert;

namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts.ParametersFactory
{
    public class NewAlertViewModelParametersFromSymbolContextFactory : ICreateNewAlertViewModelParametersFactory
    {
        private readonly ISymbolContext _symbolContext;

        public NewAlertViewModelParametersFromSymbolContextFactory(ISymbolContext symbolContext)
        {
            _symbolContext = symbolContext;
        }

        /// <summary>
        /// The symbol name is read from the context on each call and not at construction, so it
        /// follows the context's current symbol.
        /// </summary>
        public CreateNewAlertViewModelParameters Create()
        {
            return new CreateNewAlertViewModelParameters()
            {
                SymbolName = _symbolContext.Value.Name,
                ShowPriceAlertsTabWhenAlertCreated = false,
                NavigationSource = CreateNewAlertViewNavigationSource.SymbolPriceAlertTab
            };
        }
    }
}
