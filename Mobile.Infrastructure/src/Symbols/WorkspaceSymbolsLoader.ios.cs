/*
 * Waits for the symbol repository to be ready, then resolves the symbol name of every chart in the
 * chart repository into a symbol model. Charts are processed one at a time in repository order.
 * Each name ends up either in the loaded list or in the not-loaded list, so the two counts add up
 * to the number of charts.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.AlgoModel.Chart;
using Mobile.Domain.Chart.JsonObjects;
using Mobile.Domain.Extensions;
using Mobile.Domain.JsonSerialization;
using Mobile.Domain.Promises;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Promises;

namespace Mobile.Infrastructure.Symbols
{
    [Export(InstanceKind.Singleton, typeof(IWorkspaceSymbolsLoader))]
    public class WorkspaceSymbolsLoader : IWorkspaceSymbolsLoader
    {
        private readonly IChartRepository _chartRepository;
        private readonly ISymbolRepository _symbolRepository;
        private readonly IJsonSerializationService _jsonSerializationService;

        public WorkspaceSymbolsLoader(IChartRepository chartRepository,
            ISymbolRepository symbolRepository,
            IJsonSerializationService jsonSerializationService)
        {
            _chartRepository = chartRepository;
            _symbolRepository = symbolRepository;
            _jsonSerializationService = jsonSerializationService;
        }

        public async Task<(IReadOnlyCollection<ISymbol> loadedSymbols, IReadOnlyCollection<string> notLoadedSymbolsNames)> LoadAsync(IPublicCancellationToken publicCancellationToken)
        {
            await _symbolRepository.ReadyAsync(publicCancellationToken);

            List<ISymbol> loadedSymbols = new List<ISymbol>();
            List<string> notLoadedSymbolsNames = new List<string>();

            foreach (IChartJsonContext chart in _chartRepository.Charts)
            {
                // With metadata present, the name comes from the deserialized custom data, and a
                // missing name there becomes an empty string; without metadata, the chart's own
                // SymbolName is used.
                string symbolName = chart.Metadata != null ? _jsonSerializationService.Deserialize<ChartCustomDataJson>(chart.Metadata.CustomData).NotNull().SymbolName ?? string.Empty : chart.SymbolName;

                // Lookups are awaited one after another, and duplicate names are not merged, so
                // two charts with the same symbol are looked up twice and added twice.
                GetSymbolModelPromiseResult result = 
                    await _symbolRepository.GetSymbolModelByName(symbolName, publicCancellationToken);

                if (result.Succeed)
                {
                    loadedSymbols.Add(result.SymbolModel.NotNull());
                }
                else
                {
                    // Failed names are kept verbatim, including an empty name from metadata
                    // lacking one.
                    notLoadedSymbolsNames.Add(symbolName);
                }
            }

            return (loadedSymbols, notLoadedSymbolsNames);
        }
    }
}
