/*
 * Declares IRepositoryItemByKeyMapFactory, which defines no members.
 */
namespace Mobile.Infrastructure.Server.Symbol.LightSymbols
{
    public interface IRepositoryItemByKeyMapFactory
    {
    }
}
