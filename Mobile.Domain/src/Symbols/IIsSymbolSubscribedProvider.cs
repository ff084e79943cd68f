/*
 * Answers whether the symbol with the given id is currently subscribed.
 */
namespace Mobile.Domain.Symbols
{
    public interface IIsSymbolSubscribedProvider
    {
        bool IsSubscribed(long symbolId);
    }
}
