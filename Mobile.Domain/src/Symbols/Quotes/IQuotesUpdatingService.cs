/*
 * Declares EnsureInitialized as the service's only member.
 */
namespace Mobile.Domain.Symbols.Quotes
{
    public interface IQuotesUpdatingService
    {
        void EnsureInitialized();
    }
}
