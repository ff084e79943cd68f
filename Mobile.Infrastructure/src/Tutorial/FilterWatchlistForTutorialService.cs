/*
 * Reorders watchlist symbol names so the tutorial symbol comes first, but only while the tutorial
 * is in a step that filters the watchlist. When filtering is off, or configuration yields no
 * tutorial symbol, the input array itself is returned unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.ValueSources;
using Mobile.Domain.Tutorial;

namespace Mobile.Infrastructure.Tutorial
{
    [Export(InstanceKind.Transient, typeof(IFilterWatchlistForTutorialService))]
    public class FilterWatchlistForTutorialService : IFilterWatchlistForTutorialService
    {
        private readonly IShouldFilterWatchlistForTutorialValueSource _shouldFilterWatchlistForTutorialValueSource;
        private readonly ISymbolForTutorialFromConfigurationProvider _symbolForTutorialFromConfigurationProvider;

        public FilterWatchlistForTutorialService(ISymbolForTutorialFromConfigurationProvider symbolForTutorialFromConfigurationProvider,
            IShouldFilterWatchlistForTutorialValueSource shouldFilterWatchlistForTutorialValueSource)
        {
            _symbolForTutorialFromConfigurationProvider = symbolForTutorialFromConfigurationProvider;
            _shouldFilterWatchlistForTutorialValueSource = shouldFilterWatchlistForTutorialValueSource;
        }

        public async Task<string[]> Filter(string[] symbolNames, IPublicCancellationToken publicCancellationToken)
        {
            var shouldFilter = _shouldFilterWatchlistForTutorialValueSource.Value;
            if (shouldFilter == false)
                return symbolNames;

            // The configured symbol is only fetched after the synchronous flag check has passed.
            var symbolForTutorial = await _symbolForTutorialFromConfigurationProvider.Get(publicCancellationToken);
            if (symbolForTutorial == null)
                return symbolNames;

            // The tutorial symbol is placed first even if symbolNames does not contain it. Every
            // other name follows in its original order, and copies of the tutorial name are
            // dropped. For example, [A, T, B, T] with tutorial symbol T gives [T, A, B].
            List<string> filteredSymbols = new List<string> { symbolForTutorial.Name };
            filteredSymbols.AddRange(symbolNames.Where(n => n != symbolForTutorial.Name));
            return filteredSymbols.ToArray();
        }
    }
}
