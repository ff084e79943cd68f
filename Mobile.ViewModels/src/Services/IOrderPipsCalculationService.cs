/*
 * Returns take-profit and stop-loss protection in pips for an order, as nullable decimals.
 */
using Mobile.Domain.Trading.Orders;

namespace Mobile.ViewModels.Services
{
    public interface IOrderPipsCalculationService
    {
        decimal? GetTakeProfitProtectionInPips(IOrder order);

        decimal? GetStopLossProtectionInPips(IOrder order);
    }
}
