/*
 * An interface with no members; OrderSpecificationService implements it.
 */
namespace Mobile.Infrastructure.Server.Repositories.Orders
{
    public interface IOrderSpecificationService
    {
    }
}
