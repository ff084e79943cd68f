/*
 * Declares a factory that produces the create-new-alert parameters without taking any input.
 */
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts;

namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts.ParametersFactory
{
    public interface ICreateNewAlertViewModelParametersFactory
    {
        CreateNewAlertViewModelParameters Create();
    }
}
