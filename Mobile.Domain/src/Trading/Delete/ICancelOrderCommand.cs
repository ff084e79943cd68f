using Mobile.Domain.Trading.Commands;

namespace Mobile.Domain.Trading.Delete
{
    /// <summary>
    /// Cancels a pending order.
    /// </summary>
    public interface ICancelOrderCommand : ITradeCommand
    {
    }
}
