/*
 * Asynchronously requests a price for a symbol, a trade side and an execution moment, and can be
 * cancelled. The result is a nullable decimal, so callers must handle getting no price.
 */
using System;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.Traders;

namespace Mobile.Domain.Deals
{
    public interface IDealOppositePriceRequester : IReadyStatusProvider
    {
        Task<decimal?> RequestPrice(ISymbol symbol, TradeSide tradeSide, DateTime executionTimestamp, IPublicCancellationToken cancellationToken);
    }
}
