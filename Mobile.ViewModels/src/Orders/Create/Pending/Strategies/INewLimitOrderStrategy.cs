
/*
 * Declares no members; implementers are told apart only by this type.
 */
namespace Mobile.ViewModels.Orders.Create.Pending.Strategies
{
    public interface INewLimitOrderStrategy
    {
    }
}
