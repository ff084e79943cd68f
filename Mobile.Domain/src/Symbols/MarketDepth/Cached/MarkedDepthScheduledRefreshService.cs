/*
 * Keeps a set of symbols' market depth refreshed in rotation. A newly added symbol gets one
 * immediate refresh and only then joins RefreshMarketDepthLoop, whose RefreshSymbolModel event
 * triggers each later refresh. After every loop-driven refresh completes, whatever its result, the
 * loop is told to move on, so the loop waits for each refresh before raising the next. Readiness
 * follows the refresh service, and a readiness change clears both the pending symbols and the
 * loop.
 */
using System.Collections.Generic;
using Core.Container;
using Core.Container.Attributes;
using JetBrains.Annotations;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Promises;

namespace Mobile.Domain.Symbols.MarketDepth.Cached
{
    [UsedImplicitly, Export(InstanceKind.Singleton, As = typeof(IMarkedDepthScheduledRefreshService))]
    public class MarkedDepthScheduledRefreshService : ReadyStatusWrapper, IMarkedDepthScheduledRefreshService
    {
        private readonly IMarketDepthRefreshService _marketDepthRefreshService;
        private readonly IRefreshMarketDepthLoop _refreshMarketDepthLoop;
        /// <summary>
        /// Symbols whose first refresh is still running; removal from here is what stops a late
        /// completion from adding the symbol to the loop.
        /// </summary>
        private readonly HashSet<ISymbol> _pendingSymbols = new HashSet<ISymbol>();

        public MarkedDepthScheduledRefreshService
        (
            IMarketDepthRefreshService marketDepthRefreshService,
            IFactory<IRefreshMarketDepthLoop> refreshMarketDepthLoopFactory
        )
            : base(marketDepthRefreshService)
        {
            _marketDepthRefreshService = marketDepthRefreshService;
            
            _refreshMarketDepthLoop = refreshMarketDepthLoopFactory.Create();
            _refreshMarketDepthLoop.RefreshSymbolModel += OnRefreshSymbolModel;
        }

        public void AddSymbol(ISymbol symbolModel)
        {
            _pendingSymbols.Add(symbolModel);
            _marketDepthRefreshService.RefreshMarketDepthFor(symbolModel)
                .OnCompleted(result =>
                {
                    // The symbol joins the loop only after the first refresh finishes, whatever
                    // its result, unless it was removed in the meantime.
                    if (_pendingSymbols.Remove(symbolModel))
                        _refreshMarketDepthLoop.AddSymbol(symbolModel);
                });
        }

        public void RemoveSymbol(ISymbol symbolModel)
        {
            _pendingSymbols.Remove(symbolModel);
            _refreshMarketDepthLoop.RemoveSymbol(symbolModel);
        }

        protected override void OnBeforeIsReadyChangedRaised()
        {
            base.OnBeforeIsReadyChangedRaised();

            // Clearing here drops every scheduled and pending symbol whenever readiness flips, in
            // either direction.
            _pendingSymbols.Clear();
            _refreshMarketDepthLoop.Clear();
        }

        private void OnRefreshSymbolModel(ISymbol symbolModel)
        {
            // Completion of this refresh, success or failure, is what advances the loop to its
            // next symbol.
            _marketDepthRefreshService.RefreshMarketDepthFor(symbolModel)
                .OnCompleted(result =>
                {
                    _refreshMarketDepthLoop.TryMoveNext();
                });
        }

        public override void Dispose()
        {
            _refreshMarketDepthLoop.RefreshSymbolModel -= OnRefreshSymbolModel;
            _refreshMarketDepthLoop.Dispose();

            base.Dispose();
        }
    }
}
