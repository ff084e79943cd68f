/*
 * Four order update kinds; default(OrderUpdateType) is Created, the zero member.
 */
namespace Mobile.Domain.Application.Events.Simple
{
    public enum OrderUpdateType
    {
        Created,
        Modified,
        Filled,
        Deleted
    }
}
