using Mobile.Domain.Trading.Delete;
using Mobile.Domain.Trading.Orders;

namespace Mobile.Domain.Trading
{
    public interface ITradeCommandFactory
    {
        ICancelOrderCommand CancelOrderCommand(IOrder order);
    }
}
