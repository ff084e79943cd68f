/*
 * Declares a class implementing IRepositoryItemByKeyMapFactory whose body adds no members.
 */
namespace Mobile.Infrastructure.Server.Symbol.LightSymbols
{
    public class RepositoryItemByKeyMapFactory : IRepositoryItemByKeyMapFactory
    {
    }
}
