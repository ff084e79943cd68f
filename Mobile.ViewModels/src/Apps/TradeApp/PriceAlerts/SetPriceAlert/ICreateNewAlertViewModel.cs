/*
 * Declares the create-alert screen, a navigable view model that wraps its content with a loading
 * flag.
 */
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert
{
    public interface ICreateNewAlertViewModel : INavigatableViewModel
    {
        ICreateNewAlertContentViewModel ContentViewModel { get;  }
        bool IsLoading { get; }
    }
}
