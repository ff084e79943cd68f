/*
 * Publishes the recent-symbols list as an asynchronously updated value. When nothing is persisted
 * yet, it seeds the persisted names from the symbol selector's current value and returns those
 * symbols. Otherwise it resolves each persisted name through the symbol repository. The
 * constructor wires repository readiness, persisted-list changes and selector invalidation to
 * update requests, then asks for a first update. Dispose detaches those handlers and disposes the
 * selector value source created here.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.Async;
using Mobile.Domain.Context;
using Mobile.Domain.Promises;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Promises;
using Mobile.Domain.Symbols.RecentSymbols;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Controls.SymbolSelector;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Symbols.RecentSymbols
{
    [Export(InstanceKind.Alone, typeof(IRecentSymbolSelectorSymbolsValueSource))]
    public class RecentSymbolSelectorSymbolsValueSource : AsynchronouslyUpdatedValueSource<IReadOnlyCollection<ISymbol>>, IRecentSymbolSelectorSymbolsValueSource
    {
        private readonly IRecentSymbolsPersistenceService _recentSymbolsPersistenceService;
        private readonly ISymbolSelectorSymbolsValueSource _selectorValueSource;
        private readonly ISymbolRepository _symbolRepository;
        /// <summary>
        /// True only while the seeding write to the persisted list runs, so a SymbolsUpdated raised
        /// by that write does not queue a redundant update.
        /// </summary>
        private bool _initializingRecentSymbols;

        public RecentSymbolSelectorSymbolsValueSource(ISymbolContext symbolContext,
            IFactory<ISymbolContext, ISymbolSelectorSymbolsValueSource> symbolSelectorSymbolsValueSourceFactory,
            IRecentSymbolsPersistenceService recentSymbolsPersistenceService,
            ISingularAsyncOperationFactory singularAsyncOperationFactory,
            ISymbolRepository symbolRepository) : base(singularAsyncOperationFactory)
        {
            _recentSymbolsPersistenceService = recentSymbolsPersistenceService;
            _symbolRepository = symbolRepository;
            // This instance creates the selector value source for the given context and owns it,
            // which is why Dispose disposes it.
            _selectorValueSource = symbolSelectorSymbolsValueSourceFactory.Create(symbolContext);
            _symbolRepository.IsReadyChanged += RequestUpdate;
            _recentSymbolsPersistenceService.SymbolsUpdated += OnRecentSymbolsChanged;
            _selectorValueSource.Invalidated += OnSelectorValueSourceInvalidated;
            RequestUpdate();
        }

        protected override async Task<IReadOnlyCollection<ISymbol>> UpdateValueAsync(IPublicCancellationToken cancellationToken)
        {
            IReadOnlyCollection<ISymbol> symbols;

            // If recent symbols are not loaded then populate them from symbol selector value source
            if (!_recentSymbolsPersistenceService.Symbols.Any())
            {
                // A null selector value becomes an empty array, so seeding then stores an empty
                // name list and yields no symbols.
                symbols = _selectorValueSource.Value ?? new ISymbol[0];
                _initializingRecentSymbols = true;
                _recentSymbolsPersistenceService.Symbols = symbols.Select(symbol => symbol.Name).ToList();
                _initializingRecentSymbols = false;
            }
            else
            {
                List<ISymbol> symbolsTemp = new List<ISymbol>();
                // Until the repository is ready, the result is empty; the IsReadyChanged
                // subscription requests a fresh update once readiness changes.
                if (!_symbolRepository.IsReady)
                {
                    return symbolsTemp;
                }

                string[] symbolNames = _recentSymbolsPersistenceService.Symbols.ToArray(); // Avoids outdated values
                foreach (string symbolName in symbolNames)
                {
                    // On cancellation, the symbols resolved so far are returned rather than
                    // discarded.
                    if (cancellationToken.IsCanceled)
                    {
                        break;
                    }
                    
                    GetSymbolModelPromiseResult result = await _symbolRepository.GetSymbolModelByName(symbolName,
                        cancellationToken);
                    // Names that fail to resolve are dropped silently; the rest keep the persisted
                    // order.
                    if (result.Succeed)
                    {
                        symbolsTemp.Add(result.SymbolModel);
                    }
                }

                symbols = symbolsTemp;
            }

            return symbols;
        }
        private void OnRecentSymbolsChanged()
        {
            // Ignores the change notification caused by this class's own seeding write.
            if (!_initializingRecentSymbols)
            {
                RequestUpdate();
            }
        }

        private void OnSelectorValueSourceInvalidated()
        {
            // The selector only matters while the persisted list is empty, because only then is
            // the value taken from it.
            if (!_recentSymbolsPersistenceService.Symbols.Any())
            {
                RequestUpdate();
            }
        }

        public override void Dispose()
        {
            base.Dispose();
            _symbolRepository.IsReadyChanged -= RequestUpdate;
            _recentSymbolsPersistenceService.SymbolsUpdated -= OnRecentSymbolsChanged;
            _selectorValueSource.Invalidated -= OnSelectorValueSourceInvalidated;
            _selectorValueSource.Dispose();
        }
    }
}
