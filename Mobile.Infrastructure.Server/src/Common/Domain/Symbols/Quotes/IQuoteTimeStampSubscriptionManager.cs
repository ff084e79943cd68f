/*
 * Subscribes to quote timestamps for a symbol id, returning a subscription that carries an event.
 */
using Mobile.Infrastructure.Server.Symbol;

namespace Common.Domain.Symbols.Quotes
{
    public interface IQuoteTimeStampSubscriptionManager
    {
        IQuoteTimestampSubscriptionWithEvent Subscribe(long symbolId);
    }
}
