/*
 * Gives an order type string for a create-order command, and a separate one for close-position
 * requests.
 */
using Mobile.Domain.Trading.Commands;

namespace Mobile.Infrastructure.Analytic.Monitors.Trading
{
    public interface IOrderTypeForAnalyticProvider
    {
        string GetOrderType(ICreateOrderCommand createOrderCommand);
        string GetOrderTypeForClosePositionRequest();
    }
}
