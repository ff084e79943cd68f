/*
 * Declares the validator contract used for stop limit pending order tabs.
 */
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.StopLimit
{
    public interface INewStopLimitPendingOrderTabViewModelValidator : IAbstractValidator
    {
    }
}
