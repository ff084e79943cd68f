/*
 * Loads a symbol by name from the symbol repository and mirrors it into a chart symbol wrapper
 * across two threads. Repository access, event subscriptions and the QuotesChanged handler run
 * through the main-thread dispatcher. A ThreadSafeChartSymbol built from copied digits and quotes
 * is created and updated on the UI thread. The lookup starts once the repository is ready, either
 * at once or when it raises Ready.
 */
using System;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Promises;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Promises;
using Mobile.Domain.Symbols.Quotes;
using Mobile.ViewModels.Chart.Symbol;

namespace Mobile.ViewModels.Chart.Symbol
{
    [Export(InstanceKind.Profile, "Chart", typeof (IChartSymbolProvider))]
    [UIThreadZone]
    public class ChartSymbolProvider : IChartSymbolProvider, IDisposable
    {
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly string _symbolName;
        private readonly Lazy<ISymbolRepository> _symbolRepository;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        private ISymbol _symbolModel;
        private ThreadSafeChartSymbol _threadSafeChartSymbol;

        public ChartSymbolProvider(string symbolName, Lazy<ISymbolRepository> symbolRepository,
            IMainThreadDispatcher mainThreadDispatcher, IUIThreadDispatcher uiThreadDispatcher,
            IFactory<IChartSymbolWrapper> chartSymbolWrapperFactory)
        {
            // Must be constructed on the UI thread; the repository itself is touched only inside
            // the main-thread callback below.
            ThreadAssert.IsUI();

            _symbolName = symbolName;
            _symbolRepository = symbolRepository;
            _mainThreadDispatcher = mainThreadDispatcher;
            _uiThreadDispatcher = uiThreadDispatcher;

            SymbolWrapper = chartSymbolWrapperFactory.Create();

            _mainThreadDispatcher.ExecuteAsync(() =>
            {
                // The handler is subscribed before IsReady is checked, so readiness that arrives
                // between the two steps is not missed.
                _symbolRepository.Value.Ready += OnSymbolRepositoryReady;

                if (symbolRepository.Value.IsReady)
                {
                    GetSymbolAsync();
                }
            });
        }

        #region IChartSymbolProvider Members

        public IChartSymbolWrapper SymbolWrapper { get; }

        public void Dispose()
        {
            _mainThreadDispatcher.ExecuteAsync(() =>
            {
                _symbolRepository.Value.Ready -= OnSymbolRepositoryReady;

                if (_symbolModel != null)
                {
                    _symbolModel.QuotesChanged -= OnQuotesChangedMainThread;
                }
            });
            
            // The wrapper is disposed at once on the calling thread, while the unsubscriptions
            // above are only queued to the main thread.
            SymbolWrapper.Dispose();
        }

        #endregion

        private void GetSymbolAsync()
        {
            _symbolRepository.Value.GetSymbolModelByName(_symbolName, PublicCancellationToken.None)
                .OnSuccess(OnSymbolObtainedMainThread);
        }

        private void OnSymbolRepositoryReady()
        {
            GetSymbolAsync();
        }

        private void OnSymbolObtainedMainThread(GetSymbolModelPromiseResult result)
        {
            // A later lookup replaces the model. The old model is detached first, so its quote
            // changes stop reaching this provider.
            if (_symbolModel != null)
            {
                _symbolModel.QuotesChanged -= OnQuotesChangedMainThread;
            }

            _symbolModel = result.SymbolModel;
            _symbolModel.QuotesChanged += OnQuotesChangedMainThread;

            SymbolWrapper.SetSymbolModelInMainThread(_symbolModel);

            // Digits and quotes are read on the main thread and captured as values, so the
            // UI-thread callback works on that snapshot.
            var digitsInfo = _symbolModel.DigitsInfo;
            var ask = _symbolModel.Ask;
            var bid = _symbolModel.Bid;

            _uiThreadDispatcher.ExecuteAsync(() => { OnSymbolObtainedUIThread(digitsInfo, ask, bid); });
        }

        private void OnSymbolObtainedUIThread(DigitsInfo digitsInfo, Quote? ask, Quote? bid)
        {
            _threadSafeChartSymbol = new ThreadSafeChartSymbol(digitsInfo, ask, bid);
            SymbolWrapper.SetUIThreadSymbol(_threadSafeChartSymbol);
            // Raised after SetUIThreadSymbol, so handlers of both events already see the new
            // snapshot.
            SymbolWrapper.RaiseChangedInUIThread();
            SymbolWrapper.RaiseQuotesChangedInUIThread();
        }

        private void OnQuotesChangedMainThread(QuoteType quoteType)
        {
            var ask = _symbolModel.Ask;
            var bid = _symbolModel.Bid;

            _uiThreadDispatcher.ExecuteAsync(() => { OnQuotesChanged(ask, bid); });
        }

        private void OnQuotesChanged(Quote? ask, Quote? bid)
        {
            // The existing snapshot is updated in place, so UIThreadSymbol keeps referring to the
            // same object.
            _threadSafeChartSymbol.Ask = ask;
            _threadSafeChartSymbol.Bid = bid;

            SymbolWrapper.RaiseQuotesChangedInUIThread();
        }
    }
}
