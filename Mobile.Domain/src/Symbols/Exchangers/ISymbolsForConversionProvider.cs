/*
 * Asynchronously finds the symbols linking two assets for conversion, and reports its readiness.
 */
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Promises;

namespace Mobile.Domain.Symbols.Exchangers
{
    public interface ISymbolsForConversionProvider : IReadyStatusProvider
    {
        IPromise<GetSymbolsForConversionResult> Get(IAsset from, IAsset to);
    }
}
