/*
 * Lifecycle outcomes an order can reach, from accepted to canceled.
 */
namespace Mobile.Domain.Trading.Orders
{
    public enum OrderStatus
    {
        Accepted,
        Filled,
        Rejected,
        Expired,
        Canceled
    }
}
