/*
 * Adds an overload without a token that forwards to the repository's own GetSymbolModelById,
 * passing PublicCancellationToken.None.
 */
using Core.Tools.Cancellation;
using Mobile.Domain.Promises;
using Mobile.Domain.Symbols.Promises;

namespace Mobile.Domain.Symbols
{
    public static class SymbolRepositoryExtensions
    {
        /// <summary>
        /// A lookup that nothing cancels.
        /// </summary>
        public static IPromise<GetSymbolModelPromiseResult> GetSymbolModelById(this ISymbolRepository symbolRepository, long symbolId)
        {
            return symbolRepository.GetSymbolModelById(symbolId, PublicCancellationToken.None);
        }
    }
}
