/*
 * Drives a chart source through its life: an initial load that resolves the symbol and then asks
 * the subclass for data, history pages on demand, and live updates from quote subscriptions.
 * IsLoading acts as a gate so that only one initial or history load runs at a time. Both kinds of
 * result arrive through promise callbacks that are ignored after Dispose. Tokens count the users
 * of the source, and revoking the last one raises TokensRevoked.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Common.Domain;
using Common.Domain.Symbols.Quotes;
using Core.Container;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Chart.ChartSource;
using Mobile.Domain.ChartFrames;
using Mobile.Domain.ChartSource;
using Mobile.Domain.Promises;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.TrendBars;
using Mobile.Infrastructure.Server.ChartSource.Cache;

namespace Mobile.Infrastructure.Server.ChartSource
{
    /// <summary>
    /// Shared loading flow of the chart sources: the initial load starts once IsReadyToLoad holds,
    /// older pages are put in front of Data, and subclasses push live updates through
    /// OnLiveDataUpdate.
    /// </summary>
    public abstract class ChartSourceBase<T> : IChartSource, IIsReadyChangedListener where T : class, IChartSourceData
    {
        private readonly IChartSourceCacheProvider _cacheProvider;
        private readonly ISymbolRepository _symbolRepository;
        private readonly IFactory<IChartSource, IChartSourceToken> _chartSourceTokenFactory;
        private readonly ISpotQuoteSubscriptionManager _spotQuoteSubscriptionManager;
        private readonly IQuoteTimeStampSubscriptionManager _quoteTimeStampSubscriptionManager;
        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;
        /// <summary>
        /// Users of this source; a revoke that leaves this list empty is what raises TokensRevoked.
        /// </summary>
        private readonly List<IChartSourceToken> _tokens = new List<IChartSourceToken>();

        /// <summary>
        /// Created anew for each initial load and reused by the history loads that follow it;
        /// Dispose cancels it.
        /// </summary>
        private IPrivateCancellationToken _loadCancellation;
        private ISubscription _spotQuoteSubscription;
        private IQuoteTimestampSubscriptionWithEvent _quoteTimestampSubscription;
        private ISymbol _symbolModel;
        private ChartSourceErrorType? _error;
        private bool _isLoading;
        private bool _isDisposed;

        protected ChartSourceBase(string symbolName,
                                  ChartFramePeriod framePeriod,
                                  T data,
                                  IChartSourceCacheProvider cacheProvider,
                                  ISymbolRepository symbolRepository,
                                  IFactory<IChartSource, IChartSourceToken> chartSourceTokenFactory,
                                  ISpotQuoteSubscriptionManager spotQuoteSubscriptionManager,
                                  IQuoteTimeStampSubscriptionManager quoteTimeStampSubscriptionManager,
                                  IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            SymbolName = symbolName;
            FramePeriod = framePeriod;
            Data = data;
            _cacheProvider = cacheProvider;
            _symbolRepository = symbolRepository;
            _chartSourceTokenFactory = chartSourceTokenFactory;
            _spotQuoteSubscriptionManager = spotQuoteSubscriptionManager;
            _quoteTimeStampSubscriptionManager = quoteTimeStampSubscriptionManager;
            _privateCancellationTokenFactory = privateCancellationTokenFactory;
        }

        public event Action<IChartSource> TokensRevoked;
        public event Action InitialLoaded;
        public event Action<int> HistoryLoaded;
        public event Action<int, bool> LiveDataUpdated;
        public event Action ErrorHandled;
        public event Action IsLoadingChanged;

        public string SymbolName { get; }

        public ChartFramePeriod FramePeriod { get; }

        protected T Data { get; private set; }

        public int Count => Data.Count;

        public bool HasActiveTokens => _tokens.Count > 0;

        public bool IsInitialLoaded { get; private set; }

        public bool HasMoreHistory { get; private set; }

        public bool IsLoading
        {
            get => _isLoading;
            private set
            {
                // Unchanged values raise no event, so IsLoadingChanged fires only on real
                // transitions.
                if (_isLoading == value)
                {
                    return;
                }

                _isLoading = value;
                IsLoadingChanged?.Invoke();
            }
        }

        /// <summary>Setting an error raises ErrorHandled; loading stops until the next initial load.</summary>
        public ChartSourceErrorType? Error
        {
            get => _error;
            protected set
            {
                _error = value;
                if (value.HasValue)
                {
                    ErrorHandled?.Invoke();
                }
            }
        }

        /// <summary>
        /// Subclasses add their own conditions; OnIsReadyChanged retries the load whenever
        /// readiness changes.
        /// </summary>
        protected virtual bool IsReadyToLoad => !_isDisposed;

        public virtual void Initialize()
        {
            TryStartInitialLoad();
        }

        public IChartSourceToken CreateToken()
        {
            // The same source can hold several tokens, and each is tracked until it is revoked.
            var token = _chartSourceTokenFactory.Create(this);
            _tokens.Add(token);
            return token;
        }

        public void RevokeToken(IChartSourceToken token)
        {
            // Removing an unknown token does nothing; only a removal that empties the list raises
            // the event, so it fires each time the count drops to zero.
            if (_tokens.Remove(token) && _tokens.Count == 0)
            {
                TokensRevoked?.Invoke(this);
            }
        }

        public abstract void InvokeCommand(IChartSourceCommand command);

        public void OnIsReadyChanged(IReadyStatusProvider sender)
        {
            TryStartInitialLoad();
        }

        public void LoadHistoryAsync()
        {
            // A history page needs a finished initial load, no error and more history; a load
            // already running or a disposed source also blocks it.
            if (IsLoading || !IsInitialLoaded || !HasMoreHistory || Error.HasValue || _isDisposed)
            {
                return;
            }

            IsLoading = true;
            // Uses the symbol and cancellation from the initial load, so Dispose also cancels a
            // pending history page.
            OnHistoryLoad(_symbolModel, _loadCancellation.SystemThreadingToken).OnCompleted(HandleHistoryLoadResult);
        }

        protected abstract IPromise<ChartSourcePromiseResult> OnInitialLoad(ISymbol symbolModel, CancellationToken cancellationToken);

        protected abstract IPromise<ChartSourcePromiseResult> OnHistoryLoad(ISymbol symbolModel, CancellationToken cancellationToken);

        /// <summary>Tells the listeners that the last bar changed; a source that keeps pending live bars puts them into Data first.</summary>
        protected virtual void OnLiveDataUpdate(bool isNewBar)
        {
            // Reports one changed bar by default.
            RaiseLiveDataUpdated(1, isNewBar);
        }

        protected virtual void SetErrorIfNeeded(ChartSourcePromiseResult result)
        {
        }

        /// <summary>Called once the initial data is in place, with the server's live bar (may be null).</summary>
        protected virtual void CreateLiveTrendbarAndApplyScheduledQuotes(TrendBar liveTrendBar)
        {
        }

        /// <summary>Puts an aggregator's bars (the finished ones and the live one) into Data, whose last bars the listeners take.</summary>
        protected void OnLiveDataUpdated(IChartSourceData updatedData, bool isNewBar)
        {
            // The count is taken from the aggregator's data, and listeners are told that many bars
            // changed; a Data that is not TrendBarsSourceData is left unchanged, but the update is
            // still raised.
            var count = updatedData.Count;
            (Data as TrendBarsSourceData)?.ApplyLive((TrendBarsSourceData)updatedData);
            RaiseLiveDataUpdated(count, isNewBar);
        }

        protected void RaiseLiveDataUpdated(int count, bool isNewBar)
        {
            LiveDataUpdated?.Invoke(count, isNewBar);
        }

        protected IPromise<PromiseResult> UnsubscribeFromQuotesAndSubscribeAgain(ISymbol symbolModel, CancellationToken cancellationToken)
        {
            // The old subscription is ended before cancellation is checked, so a cancelled call
            // leaves the source with no quote subscriptions and a failed result.
            _spotQuoteSubscription?.Unsubscribe();
            _spotQuoteSubscription = null;
            _quoteTimestampSubscription = null;

            if (cancellationToken.IsCancellationRequested)
            {
                return Promise.WithResult(PromiseResult.Failure);
            }

            _spotQuoteSubscription = _spotQuoteSubscriptionManager.SubscribeToSymbols(new[] { symbolModel });
            _quoteTimestampSubscription = _quoteTimeStampSubscriptionManager.Subscribe(symbolModel.Id);
            return Promise.WithResult(PromiseResult.Success);
        }

        private void TryStartInitialLoad()
        {
            // A finished or running load, or a source that is not ready, makes this a no-op; once
            // IsInitialLoaded is set, no later readiness change reloads.
            if (IsInitialLoaded || IsLoading || !IsReadyToLoad)
            {
                return;
            }

            IsLoading = true;
            // The backing field is cleared directly, so clearing the error raises no ErrorHandled.
            _error = null;
            _loadCancellation = _privateCancellationTokenFactory.Create();
            var cancellation = _loadCancellation;

            // A failed symbol lookup skips OnInitialLoad and becomes a failed chart result
            // carrying the lookup's error.
            _symbolRepository.GetSymbolModelByName(SymbolName, cancellation.PublicToken)
                .ContinueWith(r =>
                              {
                                  _symbolModel = r.SymbolModel;
                                  return OnInitialLoad(r.SymbolModel, cancellation.SystemThreadingToken);
                              },
                              r => ChartSourcePromiseResult.CreateFailed(r.Error))
                .OnCompleted(HandleInitialLoadResult);
        }

        private void HandleInitialLoadResult(ChartSourcePromiseResult result)
        {
            // A result arriving after Dispose is dropped, leaving IsLoading and Data as they were.
            if (_isDisposed)
            {
                return;
            }

            IsLoading = false;

            if (!result.Succeed)
            {
                // A failure without an error type is stored as Unknown, so Error always has a
                // value after a failed load.
                Error = result.Error ?? ChartSourceErrorType.Unknown;
                return;
            }

            Data = (T)result.LoadedData;
            // An empty first load means there is no older history to ask for.
            HasMoreHistory = Data.Count > 0;
            SetErrorIfNeeded(result);
            // Each successful initial load overwrites both the memory and the file cache for this
            // symbol and period.
            _cacheProvider.UpdateCache(SymbolName, FramePeriod, Data);
            // Set before InitialLoaded is raised, so handlers already see the source as loaded and
            // may ask for history.
            IsInitialLoaded = true;
            // The listeners take the loaded bars first; the live bar then comes as a live update on top of them.
            InitialLoaded?.Invoke();
            CreateLiveTrendbarAndApplyScheduledQuotes(result.LiveTrendBar);
        }

        private void HandleHistoryLoadResult(ChartSourcePromiseResult result)
        {
            if (_isDisposed)
            {
                return;
            }

            IsLoading = false;

            if (!result.Succeed)
            {
                Error = result.Error ?? ChartSourceErrorType.Unknown;
                return;
            }

            var added = result.LoadedData.Count;
            // An empty page ends the history: HasMoreHistory turns false and LoadHistoryAsync
            // stops asking.
            HasMoreHistory = added > 0;
            if (added > 0)
            {
                // Older bars go in front of the current data; a page of 500 bars makes
                // HistoryLoaded report 500.
                Data.InsertOlder(result.LoadedData);
            }

            SetErrorIfNeeded(result);
            HistoryLoaded?.Invoke(added);
        }

        public virtual void Dispose()
        {
            // Marks the source disposed first so that callbacks still arriving are ignored, then
            // cancels any pending load and ends the quote subscriptions.
            _isDisposed = true;
            _loadCancellation?.Cancel();
            _spotQuoteSubscription?.Unsubscribe();
            _spotQuoteSubscription = null;
            _quoteTimestampSubscription = null;
        }
    }
}
