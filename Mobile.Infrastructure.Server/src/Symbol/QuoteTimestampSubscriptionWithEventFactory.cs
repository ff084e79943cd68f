/*
 * Declares a class implementing IQuoteTimestampSubscriptionWithEventFactory whose body adds no
 * members.
 */
namespace Mobile.Infrastructure.Server.Symbol
{
    public class QuoteTimestampSubscriptionWithEventFactory : IQuoteTimestampSubscriptionWithEventFactory
    {
    }
}
