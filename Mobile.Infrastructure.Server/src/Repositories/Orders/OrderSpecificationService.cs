/*
 * Implements IOrderSpecificationService with no members of its own.
 */
namespace Mobile.Infrastructure.Server.Repositories.Orders
{
    public class OrderSpecificationService : IOrderSpecificationService
    {
    }
}
