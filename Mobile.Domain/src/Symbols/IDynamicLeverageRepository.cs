/*
 * Fetches a symbol's dynamic leverage asynchronously, completing through a promise result.
 */
using System;
using Mobile.Domain.Promises;

namespace Mobile.Domain.Symbols
{
    public interface IDynamicLeverageRepository
    {
        IPromise<DynamicLeveragePromiseResult> GetLeverageBySymbolModelAsync(ISymbol symbol);
    }
}
