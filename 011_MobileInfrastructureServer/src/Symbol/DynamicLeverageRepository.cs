using Mobile.Domain.Promises;
using Mobile.Domain.Symbols;

namespace Mobile.Infrastructure.Server.Symbol
{
    /// <summary>
    /// No dynamic-leverage request is in the protocol, so no symbol reports dynamic leverage.
    /// </summary>
    public class DynamicLeverageRepository : IDynamicLeverageRepository
    {
        public IPromise<DynamicLeveragePromiseResult> GetLeverageBySymbolModelAsync(ISymbol symbol)
        {
            return Promise.WithResult(new DynamicLeveragePromiseResult(null));
        }
    }
}
