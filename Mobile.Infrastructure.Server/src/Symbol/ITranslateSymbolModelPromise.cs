using Mobile.Domain.Promises;
using Mobile.Domain.Symbols.Promises;

namespace Mobile.Infrastructure.Server.Symbol
{
    /// <summary>
    /// Translates one proto symbol after the asset class, category and assets it refers to are
    /// loaded.
    /// </summary>
    public interface ITranslateSymbolModelPromise : IPromise<SymbolModelPromiseResult>
    {
    }
}
