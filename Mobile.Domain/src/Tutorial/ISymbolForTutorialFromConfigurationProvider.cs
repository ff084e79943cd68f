/*
 * Resolves the tutorial's symbol from configuration, asynchronously and cancellably.
 */
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Symbols;

namespace Mobile.Domain.Tutorial
{
    public interface ISymbolForTutorialFromConfigurationProvider
    {
        Task<ISymbol> Get(IPublicCancellationToken publicCancellationToken);
    }
}
