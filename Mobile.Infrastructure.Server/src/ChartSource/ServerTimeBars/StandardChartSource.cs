/*
 * Supplies time-frame trend bars for one symbol and period. An initial load merges a usable cache
 * with server history, history loads page backward from the first bar, and live bars are built
 * from quotes. Quotes that arrive before the initial load finishes are buffered and replayed after
 * the base class hands over the live trend bar. Every live bar, whether new or updated, goes
 * through HandleLiveTrendbar into a pending buffer that OnLiveDataUpdate merges into Data before
 * listeners run. Loading also waits on the time-frame periods service, whose readiness events are
 * observed from Initialize until Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Common.Domain.Symbols.Quotes;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Mobile.Domain.Chart;
using Mobile.Domain.Chart.ChartSource;
using Mobile.Domain.ChartFrames;
using Mobile.Domain.ChartSource;
using Mobile.Domain.Promises;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.TrendBars;
using Mobile.Infrastructure.Server.ChartSource.Cache;
using Mobile.Infrastructure.Server.Repositories.TrendBars;

namespace Mobile.Infrastructure.Server.ChartSource.ServerTimeBars
{
    [Export(InstanceKind.PerToken, new[] { typeof(StandardChartSource) })]
    public sealed class StandardChartSource : ChartSourceBase<TrendBarsSourceData>, ILiveQuoteListener
    {
        #region Fields

        // Used as the initial capacity of the chart data handed to the base class.
        private const int LoadBarsCountPerRequest = 1000;
        private const int PendingLiveDataCapacity = 10;
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(StandardChartSource));

        private readonly IChartSourceCacheProvider _cacheProvider;
        // Quotes held while the initial load is in progress. They are replayed in order in
        // CreateLiveTrendbarAndApplyScheduledQuotes and cleared on each initial load.
        private readonly List<ChartQuote> _chartQuotesReceivedBeforeInitialLiveTrendbarCreated;
        private readonly IGetHistoricalDataQueueService<HistoricalTrendBarsPromiseResult> _getHistoricalDataQueueService;
        // Live bars waiting for OnLiveDataUpdate to apply them to Data.
        private readonly TrendBarsSourceData _pendingLiveData;
        private readonly IGetHistoricalTrendBarsFromServerPromiseFactory _promiseFactory;
        private readonly ITimeBarMutator _timeBarMutator;
        private readonly ITimeFramePeriodsService _timeFramePeriodsService;

        // Latest live bar, used to decide whether a quote updates it or opens a new bar; reset to
        // null on each initial load.
        private TrendBar _liveTimeBar;

        #endregion

        #region Constructors

        public StandardChartSource(string symbolName,
                                   ChartFramePeriod framePeriod,
                                   IChartSourceCacheProvider cacheProvider,
                                   ISymbolRepository symbolRepository,
                                   ISpotQuoteSubscriptionManager spotQuoteSubscriptionManager,
                                   IQuoteTimeStampSubscriptionManager quoteTimeStampSubscriptionManager,
                                   ITimeFramePeriodsService timeFramePeriodsService,
                                   IGetHistoricalDataQueueService<HistoricalTrendBarsPromiseResult> getHistoricalDataQueueService,
                                   IGetHistoricalTrendBarsFromServerPromiseFactory promiseFactory,
                                   IFactory<IChartSource, IChartSourceToken> chartSourceTokenFactory,
                                   ITimeBarMutator timeBarMutator,
                                   IPrivateCancellationTokenFactory privateCancellationTokenFactory)
            : base(
                symbolName,
                framePeriod,
                new TrendBarsSourceData(LoadBarsCountPerRequest),
                cacheProvider,
                symbolRepository,
                chartSourceTokenFactory,
                spotQuoteSubscriptionManager,
                quoteTimeStampSubscriptionManager,
                privateCancellationTokenFactory)
        {
            _cacheProvider = cacheProvider;
            _timeFramePeriodsService = timeFramePeriodsService;
            _getHistoricalDataQueueService = getHistoricalDataQueueService;
            _promiseFactory = promiseFactory;
            _timeBarMutator = timeBarMutator;
            _pendingLiveData = new TrendBarsSourceData(PendingLiveDataCapacity);
            _chartQuotesReceivedBeforeInitialLiveTrendbarCreated = new List<ChartQuote>();
        }

        #endregion

        #region Properties

        // Loading also waits for the periods service, because the initial load asks it for the
        // start and end dates.
        protected override bool IsReadyToLoad => base.IsReadyToLoad && _timeFramePeriodsService.IsReady;

        #endregion

        #region Non-Public Methods

        public void HandleLiveQuote(ChartQuote chartQuote)
        {
            // Quotes without trusted server time are dropped, because bar placement depends on the
            // quote's time.
            if (!chartQuote.IsTrustedServerTime)
            {
                return;
            }

            // Until the initial load completes, quotes are buffered rather than applied, so they
            // are placed after the loaded history and the live bar.
            if (!IsInitialLoaded)
            {
                _chartQuotesReceivedBeforeInitialLiveTrendbarCreated.Add(chartQuote);
                return;
            }

            Apply(chartQuote);
        }

        private void Apply(ChartQuote chartQuote)
        {
            // The quote time is reduced to the start of its period in UTC; for example, with an
            // hourly period a quote at 10:37 gives 10:00.
            var bidTime = chartQuote.Time.GetStartOfPeriodInUtc(FramePeriod);
            DateTime barOpenTime;

            if (_liveTimeBar != null)
            {
                // Quotes that are not newer than the live bar's last update are ignored, so a
                // replayed or late quote cannot move the bar backward.
                if (_liveTimeBar.UtcLastUpdate.HasValue && chartQuote.Time <= _liveTimeBar.UtcLastUpdate.Value)
                {
                    return;
                }

                barOpenTime = _liveTimeBar.OpenDateTime.DateTime.GetStartOfPeriodInUtc(FramePeriod);

                // Within the same period, the mutator applies bid and ask to the live bar and the
                // change is reported as an update, not as a new bar.
                if (bidTime == barOpenTime)
                {
                    var trendbar = _timeBarMutator.ApplyQuotes(_liveTimeBar, (decimal?) chartQuote.Bid, (decimal?) chartQuote.Ask);
                    HandleLiveTrendbar(trendbar, false);
                    return;
                }

                // A later period opens a new bar at the quote's bid, or at the live bar's close
                // when the quote has no bid. A quote from an earlier period falls through and is
                // ignored.
                if (bidTime > barOpenTime)
                {
                    var trendbar = TrendBarFactory.Create(bidTime, chartQuote.Bid ?? _liveTimeBar.Close, chartQuote.GetTickVolume());
                    HandleLiveTrendbar(trendbar, true);
                    return;
                }
            }
            else if (Data.Count == 0)
            {
                // With no live bar and no data there is no close to fall back on, so a quote
                // without a bid cannot open a bar.
                if (chartQuote.Bid == null)
                {
                    _logger.Trace("Can not find bar opening price for quote without bid. Possibly, tick volume is missed");
                    return;
                }

                HandleLiveTrendbar(TrendBarFactory.Create(bidTime, chartQuote.Bid ?? Data.Close.Last(), chartQuote.GetTickVolume()), true);
            }
            else
            {
                // With history but no live bar, a new bar opens only when the quote falls in a
                // period after the last loaded bar's; quotes in that period or earlier are
                // dropped.
                var lastBarOpenTime = Data.OpenTime.LastOrDefault();
                var chartSourceDateTime = lastBarOpenTime.GetStartOfPeriodInUtc(FramePeriod);

                if (bidTime > chartSourceDateTime)
                {
                    HandleLiveTrendbar(TrendBarFactory.Create(bidTime, chartQuote.Bid ?? Data.Close.Last(), chartQuote.GetTickVolume()), true);
                }
            }
        }

        // The pending live bars go into the data before the listeners read its last bar.
        protected override void OnLiveDataUpdate(bool isNewBar)
        {
            Data.ApplyLive(_pendingLiveData);
            base.OnLiveDataUpdate(isNewBar);
        }

        private void HandleLiveTrendbar(TrendBar trendBar, bool isNewBar)
        {
            // After an error, no live bars are recorded or announced.
            if (Error.HasValue)
            {
                return;
            }

            _liveTimeBar = trendBar;

            _pendingLiveData.Add(trendBar);
            // Before the initial load completes, the bar stays in the pending buffer and is merged
            // on a later update.
            if (IsInitialLoaded)
            {
                OnLiveDataUpdate(isNewBar);
            }
        }

        #endregion

        #region Methods

        public override void Initialize()
        {
            base.Initialize();

            // This registration is undone in Dispose.
            _timeFramePeriodsService.IsReadyChangedEvent.AddListener(this, true);
        }

        public override void InvokeCommand(IChartSourceCommand command)
        {
            // Commands work directly on the loaded data.
            command.Handle(Data);
        }

        protected override IPromise<ChartSourcePromiseResult> OnInitialLoad(ISymbol symbolModel, CancellationToken cancellationToken)
        {
            var timeFramePeriod = (StandardTimeFramePeriod) FramePeriod;

            var initialStartDate = _timeFramePeriodsService.GetInitialStartDateFor(FramePeriod);
            var initialEndDate = _timeFramePeriodsService.GetInitialEndDate();

            var cachedData = _cacheProvider.LoadCache<TrendBarsSourceData>(SymbolName, FramePeriod);

            if (cachedData != null && cachedData.Count > 0)
            {
                var cachedDataFirstBarDateTime = cachedData.GetOpenTimeByIndex(0).DateTime;
                var cachedDataLastBarDateTime = cachedData.GetOpenTimeByIndex(cachedData.Count - 1).DateTime;

                // A cache is reused only when its bars span the wanted start date, and loading
                // then resumes from the cache's last bar. For example, with cached bars from T1 to
                // T3 and a start T2 between them, loading starts at T3; a cache that begins after
                // the start is discarded.
                if (cachedDataFirstBarDateTime <= initialStartDate && initialStartDate <= cachedDataLastBarDateTime)
                {
                    initialStartDate = cachedDataLastBarDateTime;
                }
                else
                {
                    cachedData = null;
                }
            }

            // A start after the end is rejected, and this includes a reused cache whose last bar
            // lies beyond the end date.
            if (initialStartDate > initialEndDate)
            {
                throw new InvalidOperationException();
            }

            // A reload starts with no live bar, no pending live bars and no buffered quotes from
            // the previous load.
            _liveTimeBar = null;
            _pendingLiveData.Clear();

            _chartQuotesReceivedBeforeInitialLiveTrendbarCreated.Clear();

            // Quote subscriptions are renewed first, and then the history request goes through the
            // shared queue. If renewal fails, the continuation yields
            // HistoricalTrendBarsPromiseResult.Failure, and any failure becomes an Unknown error.
            // On success, cached bars come first, then the loaded bars, and the server's live bar
            // is returned with them.
            return UnsubscribeFromQuotesAndSubscribeAgain(symbolModel, cancellationToken)
                .ContinueWith(_ => _getHistoricalDataQueueService.LoadInQueue(
                                  _promiseFactory.Create(false, symbolModel, timeFramePeriod.Value, initialStartDate, initialEndDate, cancellationToken), cancellationToken),
                              _ => HistoricalTrendBarsPromiseResult.Failure)
                .ConvertResult(success => ChartSourcePromiseResult.CreateSuccess(TrendBarsService.Build(success.TrendBars, cachedData), success.LiveTrendBar),
                               error => ChartSourcePromiseResult.CreateFailed(ChartSourceErrorType.Unknown));
        }

        protected override void CreateLiveTrendbarAndApplyScheduledQuotes(TrendBar liveTrendBar)
        {
            base.CreateLiveTrendbarAndApplyScheduledQuotes(liveTrendBar);

            if (liveTrendBar != null)
            {
                HandleLiveTrendbar(liveTrendBar, true);
            }

            // Buffered quotes are replayed after the live bar is in place, so each one is compared
            // against it and either updates it or opens a later bar.
            _chartQuotesReceivedBeforeInitialLiveTrendbarCreated.ForEach(Apply);
        }

        protected override IPromise<ChartSourcePromiseResult> OnHistoryLoad(ISymbol symbolModel, CancellationToken cancellationToken)
        {
            // History pages backward from the first loaded bar, so there must be data.
            if (Count == 0)
            {
                throw new InvalidOperationException();
            }

            var timeFramePeriod = (StandardTimeFramePeriod) FramePeriod;
            // The page ends 1 ms before the first bar's open time so that bar is not loaded again,
            // and the service chooses the start date for that end.
            var endDate = Data.OpenTime[0].AddMilliseconds(-1);
            var startDate = _timeFramePeriodsService.GetStartDateByEndDate(timeFramePeriod, endDate);

            var promise = _promiseFactory.Create(false, symbolModel, timeFramePeriod.Value, startDate, endDate, cancellationToken);

            return _getHistoricalDataQueueService
                .LoadInQueue(promise, cancellationToken)
                .ConvertResult(success => ChartSourcePromiseResult.CreateSuccess(new TrendBarsSourceData(success.TrendBars)),
                               _ => ChartSourcePromiseResult.CreateFailed(ChartSourceErrorType.Unknown));
        }

        public override void Dispose()
        {
            // The periods service listener is removed before the base class is disposed.
            _timeFramePeriodsService.IsReadyChangedEvent.RemoveListener(this);
            base.Dispose();
        }

        #endregion
    }
}
