namespace Mobile.Domain.Trading.Orders
{
    /// <summary>An order that was (partly) filled.</summary>
    public class OrderFilledEventArgs
    {
        public OrderFilledEventArgs(IOrder order)
        {
            Order = order;
        }

        public IOrder Order { get; }
    }
}
