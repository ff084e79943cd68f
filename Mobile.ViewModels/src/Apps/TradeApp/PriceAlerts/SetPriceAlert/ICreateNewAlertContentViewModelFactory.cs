/*
 * Declares a factory for the create-alert content. It takes whether to show the price alerts tab
 * after creation, the symbol context, a validator, the navigation source, the close-screen service
 * and the price context.
 */
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation;
using Mobile.ViewModels.Services.Navigation.CloseScreen;

namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert
{
    public interface ICreateNewAlertContentViewModelFactory
    {
        ICreateNewAlertContentViewModel Create(bool showPriceAlertsTabWhenAlertCreated, ISymbolContext symbolContext, ICreateNewAlertContentViewModelValidator createNewAlertContentViewModelValidator, CreateNewAlertViewNavigationSource createNewAlertViewNavigationSource, ICloseScreenService closeScreenService, IPriceAlertPriceContext priceAlertPriceContext);
    }
}
