/*
 * Builds Heikin-Ashi bars for one symbol and frame period from server trend bars and live quotes.
 * The initial load combines a matching cache with a queued server request.
 * CreateLiveTrendbarAndApplyScheduledQuotes then turns the server's live bar into the first
 * Heikin-Ashi bar and replays the quotes buffered while loading. After that, each trusted quote
 * goes through Apply, which either recomputes the live bar for its period or opens a new one from
 * the previous bar's Heikin-Ashi open and close. HandleLiveBar stages each bar in
 * _pendingLiveData, and OnLiveDataUpdate merges it into Data before listeners run. OnHistoryLoad
 * fetches older bars ending just before the first loaded bar.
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
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Chart;
using Mobile.Domain.Chart.ChartSource;
using Mobile.Domain.ChartFrames;
using Mobile.Domain.ChartSource;
using Mobile.Domain.Extensions;
using Mobile.Domain.Promises;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.TrendBars;
using Mobile.Infrastructure.Server.ChartSource.Cache;
using Mobile.Infrastructure.Server.Repositories.TrendBars;

namespace Mobile.Infrastructure.Server.ChartSource.ServerTimeBars
{
    [Export(InstanceKind.Prototype, typeof(HeikinAshiChartSource))]
    public sealed class HeikinAshiChartSource : ChartSourceBase<TrendBarsSourceData>, ILiveQuoteListener
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("HeikinAshiChartSource");
        /// <summary>
        /// Bar count given to the base data container; the same constant is not passed to the
        /// history requests, whose ranges come from the time frame periods service.
        /// </summary>
        private const int LoadBarsCountPerRequest = 1000;
        private readonly IChartSourceCacheProvider _cacheProvider;
        /// <summary>
        /// Trusted quotes that arrive before IsInitialLoaded is true; they are replayed in arrival
        /// order after the first live bar exists, and the list is emptied only at the start of the
        /// next initial load.
        /// </summary>
        private readonly List<ChartQuote> _chartQuotesReceivedBeforeInitialLiveTrendbarCreated;
        private readonly IGetHistoricalDataQueueService<HistoricalTrendBarsPromiseResult> _getHistoricalDataQueueService;
        /// <summary>
        /// Staging buffer for live bars; HandleLiveBar adds to it and OnLiveDataUpdate applies it
        /// to Data.
        /// </summary>
        private readonly TrendBarsSourceData _pendingLiveData;
        private readonly IGetHistoricalTrendBarsFromServerPromiseFactory _promiseFactory;
        private readonly ITimeFramePeriodsService _timeFramePeriodsService;
        /// <summary>
        /// Last seen bid together with the start of its period, so a bid-less quote opening a new
        /// period can still close out the previous period at a real price.
        /// </summary>
        private (DateTime UtcPeriodTimeKey, double Bid)? _lastBid;
        /// <summary>
        /// Current live bar; it is null until the first live bar is built and is reset on each
        /// initial load.
        /// </summary>
        private HeikinAshiBar _liveTrendbar;

        public HeikinAshiChartSource(
            string symbolName,
            HeikinAshiTimeFramePeriod framePeriod,
            IChartSourceCacheProvider cacheProvider,
            ISymbolRepository symbolRepository,
            ISpotQuoteSubscriptionManager spotQuoteSubscriptionManager,
            IQuoteTimeStampSubscriptionManager quoteTimeStampSubscriptionManager,
            ITimeFramePeriodsService timeFramePeriodsService,
            IGetHistoricalDataQueueService<HistoricalTrendBarsPromiseResult> getHistoricalDataQueueService,
            IGetHistoricalTrendBarsFromServerPromiseFactory promiseFactory,
            IFactory<IChartSource, IChartSourceToken> chartSourceTokenFactory,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory)
            : base(symbolName, framePeriod, new TrendBarsSourceData(LoadBarsCountPerRequest), cacheProvider, symbolRepository,
                  chartSourceTokenFactory, spotQuoteSubscriptionManager, quoteTimeStampSubscriptionManager, privateCancellationTokenFactory)
        {
            _cacheProvider = cacheProvider;
            _timeFramePeriodsService = timeFramePeriodsService;
            _getHistoricalDataQueueService = getHistoricalDataQueueService;
            _promiseFactory = promiseFactory;
            _pendingLiveData = new TrendBarsSourceData(10);
            _chartQuotesReceivedBeforeInitialLiveTrendbarCreated = new List<ChartQuote>();
        }

        /// <summary>
        /// Loading also waits for the time frame periods service, because OnInitialLoad and
        /// OnHistoryLoad take their date ranges from it.
        /// </summary>
        protected override bool IsReadyToLoad
        {
            get
            {
                return base.IsReadyToLoad && _timeFramePeriodsService.IsReady;
            }
        }

        public void HandleLiveQuote(ChartQuote chartQuote)
        {
            // Quotes without trusted server time are dropped, and they are not buffered either.
            if (!chartQuote.IsTrustedServerTime)
            {
                return;
            }

            if (!IsInitialLoaded)
            {
                _chartQuotesReceivedBeforeInitialLiveTrendbarCreated.Add(chartQuote);
                return;
            }

            Apply(chartQuote);
        }

        /// <summary>
        /// Routes a quote to one of three cases: update the live bar in the same period, open a new
        /// bar for a later period, or, with no live bar yet, open the first bar after the last
        /// historical one.
        /// </summary>
        private void Apply(ChartQuote chartQuote)
        {
            DateTime quoteStartOfPeriod = chartQuote.Time.GetStartOfPeriodInUtc(FramePeriod);

            // The bid is recorded before the stale check below, so even a quote that is ignored
            // still updates _lastBid.
            if (chartQuote.Bid != null)
            {
                _lastBid = (quoteStartOfPeriod, chartQuote.Bid.Value);
            }

            if (_liveTrendbar != null)
            {
                // Quotes at or before the live bar's last update are duplicates or stale and
                // change nothing.
                if (_liveTrendbar.UtcLastUpdate != null && chartQuote.Time <= _liveTrendbar.UtcLastUpdate.Value)
                {
                    return;
                }

                DateTime liveBarStartOfPeriod = _liveTrendbar.OpenDateTime.DateTime.GetStartOfPeriodInUtc(FramePeriod);

                if (quoteStartOfPeriod == liveBarStartOfPeriod)
                {
                    IList<double> close = Data.Close;

                    // Reads the bar before the last one in Data, so this path needs at least two
                    // bars in Data.
                    double previousHaBarClose = close[close.Count - 2];

                    IList<double> open = Data.Open; //We have to resolve previousHaBarOpen from Data, because _liveTrendbar.HaOpen may not be valid 

                    double previousHaBarOpen = open[open.Count - 2];

                    // The real open stays fixed for the period, while high and low only widen with
                    // the bid; for example, RealHigh 1.10 and bid 1.12 give 1.12. The close
                    // becomes the bid, or stays unchanged when the quote has no bid.
                    double realOpen = _liveTrendbar.RealOpen;
                    double realHigh = HeikinAshiMath.MaxNullable(chartQuote.Bid, _liveTrendbar.RealHigh);
                    double realLow = HeikinAshiMath.MinNullable(chartQuote.Bid, _liveTrendbar.RealLow);
                    double realClose = chartQuote.Bid ?? _liveTrendbar.RealClose;
                    var updatedHeikinAshiBarPoints = HeikinAshiMath.CalculateHeikinAshi(previousHaBarOpen, previousHaBarClose,
                                                                                        realOpen, realHigh, realLow, realClose);

                    // The rebuilt bar carries no last-update time, so the stale check above no
                    // longer filters later quotes for this bar. The checked sum throws
                    // OverflowException if tick volume overflows.
                    var heikinAshiBar = new HeikinAshiBar(quoteStartOfPeriod.ToDateTimeWithZeroOffset(), null,
                                                          updatedHeikinAshiBarPoints.Open, updatedHeikinAshiBarPoints.High,
                                                          updatedHeikinAshiBarPoints.Low, updatedHeikinAshiBarPoints.Close, realOpen,
                                                          realHigh, realLow, realClose, checked(_liveTrendbar.TickVolume + chartQuote.GetTickVolume()));
                    HandleLiveBar(heikinAshiBar, false);
                    return;
                }

                // Only a later period opens a new bar; a quote from an earlier period falls
                // through and is ignored.
                if (quoteStartOfPeriod > liveBarStartOfPeriod)
                {
                    double previousHaBarOpen = _liveTrendbar.HaOpen;
                    double previousHaBarClose = _liveTrendbar.HaClose;

                    // All four real prices of the new bar use one price. That is the quote's bid,
                    // or the last bid if it came from the live bar's period, or else the midpoint
                    // of the live Heikin-Ashi open and close (HaOpen 1.0 and HaClose 1.2 give
                    // 1.1).
                    double realClose = chartQuote.Bid ??
                        (_lastBid != null && _lastBid.Value.UtcPeriodTimeKey == liveBarStartOfPeriod
                            ? _lastBid.Value.Bid
                            : (_liveTrendbar.HaOpen + _liveTrendbar.HaClose) / 2d);

                    HandleNewLiveBar(previousHaBarOpen: previousHaBarOpen, previousHaBarClose: previousHaBarClose, realOpen: realClose,
                                     realHigh: realClose, realLow: realClose, realClose: realClose, quoteStartOfPeriod: quoteStartOfPeriod,
                                     tickVolume: chartQuote.GetTickVolume());
                    return;
                }
            }
            else //Initialize first HA bar from last bar of Historical data.
            {
                // Without historical bars, no previous Heikin-Ashi values exist, so the source is
                // put in error and no bar is created.
                if (Data.Count == 0)
                {
                    Error = ChartSourceErrorType.ServerErrorOnHistoryLoad;
                    return;
                }

                DateTime lastClosedBarOpenTime = Data.OpenTime.Last();
                DateTime lastClosedBarStartOfPeriod = lastClosedBarOpenTime.GetStartOfPeriodInUtc(FramePeriod);

                // A quote in the same period as the last historical bar, or an earlier one, is
                // ignored here.
                if (quoteStartOfPeriod > lastClosedBarStartOfPeriod)
                {
                    double previousHaBarOpen = Data.Open.Last();
                    double previousHaBarClose = Data.Close.Last();

                    // Without a bid, every real price is the midpoint of the last Heikin-Ashi open
                    // and close. For example, open 1.0 and close 1.2 give 1.1 for all four, and
                    // the new bar is flat at 1.1.
                    double realOpen = chartQuote.Bid ?? (previousHaBarOpen + previousHaBarClose) / 2d;
                    double realHigh = chartQuote.Bid ?? realOpen;
                    double realLow = chartQuote.Bid ?? realOpen;
                    double realClose = chartQuote.Bid ?? realOpen;

                    HandleNewLiveBar(previousHaBarOpen: previousHaBarOpen,
                                     previousHaBarClose: previousHaBarClose,
                                     realOpen: realOpen,
                                     realHigh: realHigh,
                                     realLow: realLow,
                                     realClose: realClose,
                                     quoteStartOfPeriod: quoteStartOfPeriod,
                                     tickVolume: chartQuote.GetTickVolume());
                }
            }

            return;
        }

        /// <summary>
        /// Computes the Heikin-Ashi prices from the previous bar and the real prices, then stamps
        /// the bar at the period start with a zero offset and sends it on as a new bar.
        /// </summary>
        private void HandleNewLiveBar(double previousHaBarOpen, double previousHaBarClose,
                                 double realOpen, double realHigh, double realLow, double realClose,
                                 DateTime quoteStartOfPeriod, long tickVolume, DateTime? utcLastUpdateOfLiveBar = null)
        {
            var heikinAshiPoints = HeikinAshiMath.CalculateHeikinAshi(previousHaBarOpen, previousHaBarClose, realOpen, realHigh, realLow, realClose);

            var heikinAshiBar = new HeikinAshiBar(quoteStartOfPeriod.ToDateTimeWithZeroOffset(), utcLastUpdateOfLiveBar,
                                                  heikinAshiPoints.Open, heikinAshiPoints.High, heikinAshiPoints.Low, heikinAshiPoints.Close,
                                                  realOpen, realHigh, realLow, realClose, tickVolume);
            HandleLiveBar(heikinAshiBar, true);
        }

        // The pending live bars go into the data before the listeners read its last bar.
        protected override void OnLiveDataUpdate(bool isNewBar)
        {
            Data.ApplyLive(_pendingLiveData);
            base.OnLiveDataUpdate(isNewBar);
        }

        /// <summary>
        /// Once Error is set, live bars are dropped. Before the initial load completes, bars stay
        /// staged in _pendingLiveData, and no listener is notified.
        /// </summary>
        private void HandleLiveBar(HeikinAshiBar heikinAshiBar, bool isNewBar)
        {
            if (Error != null)
            {
                return;
            }

            _liveTrendbar = heikinAshiBar;
            _pendingLiveData.Add(heikinAshiBar.ToTrendBar());

            if (IsInitialLoaded)
            {
                OnLiveDataUpdate(isNewBar);
            }
        }

        public override void Initialize()
        {
            base.Initialize();
            // The current readiness is delivered at once, because IsReadyToLoad depends on it.
            _timeFramePeriodsService.IsReadyChangedEvent.AddListener(this);
            OnIsReadyChanged(_timeFramePeriodsService);
        }

        public override void InvokeCommand(IChartSourceCommand command)
        {
            command.Handle(Data);
        }

        /// <summary>
        /// Clips the requested range to what a usable cache lacks, resets live state, resubscribes
        /// to quotes, and then queues the history request.
        /// </summary>
        protected override IPromise<ChartSourcePromiseResult> OnInitialLoad(ISymbol symbolModel, CancellationToken cancellationToken)
        {
            HeikinAshiTimeFramePeriod framePeriod = (HeikinAshiTimeFramePeriod)FramePeriod;
            DateTime initialStartDate = _timeFramePeriodsService.GetInitialStartDateFor(FramePeriod);
            DateTime initialEndDate = _timeFramePeriodsService.GetInitialEndDate();

            TrendBarsSourceData cachedData = _cacheProvider.LoadCache<TrendBarsSourceData>(SymbolName, FramePeriod);

            if (cachedData != null && cachedData.Count > 0)
            {
                DateTime cacheStartDate = cachedData.GetOpenTimeByIndex(0).DateTime;
                DateTime cacheEndDate = cachedData.GetOpenTimeByIndex(cachedData.Count - 1).DateTime;

                // The cache is kept only if its range contains the wanted start date; the request
                // then begins at the cache's last bar. For example, with a cache covering day 1 to
                // day 10 and a start of day 3, the request runs from day 10 to the end date.
                if (cacheStartDate <= initialStartDate && initialStartDate <= cacheEndDate)
                {
                    initialStartDate = cacheEndDate;
                }
                else
                {
                    cachedData = null;
                }
            }

            // This throws, for example, when a reused cache ends after the initial end date.
            if (initialStartDate > initialEndDate)
            {
                throw new InvalidOperationException();
            }

            // Clears state from any earlier load so old live bars and buffered quotes are not
            // mixed into the new data.
            _lastBid = null;
            _liveTrendbar = null;
            _pendingLiveData.Clear();
            _chartQuotesReceivedBeforeInitialLiveTrendbarCreated.Clear();

            // The history request is queued only after the resubscription settles; a failed
            // resubscription becomes a Failure result.
            IPromise<HistoricalTrendBarsPromiseResult> historicalDataResult =
                UnsubscribeFromQuotesAndSubscribeAgain(symbolModel, cancellationToken)
                .
                ContinueWith((_) =>
                {
                    var promise = _promiseFactory.Create(true, symbolModel, framePeriod.Value, initialStartDate, initialEndDate,
                                                         cancellationToken);
                    return _getHistoricalDataQueueService.LoadInQueue(promise, cancellationToken);
                }, (_) => HistoricalTrendBarsPromiseResult.Failure);

            // On success, server bars are merged with the kept cache, and the server's live bar is
            // passed on for CreateLiveTrendbarAndApplyScheduledQuotes. Any failure maps to
            // ServerErrorOnHistoryLoad.
            return
                historicalDataResult
                .ConvertResult(success => ChartSourcePromiseResult.CreateSuccess(TrendBarsService.Build(success.TrendBars, cachedData), success.LiveTrendBar),
                               error => ChartSourcePromiseResult.CreateFailed(ChartSourceErrorType.ServerErrorOnHistoryLoad));
        }

        /// <summary>
        /// Runs the base step first, then derives the first Heikin-Ashi bar and replays the
        /// buffered quotes through Apply, so they meet a live bar when one was built.
        /// </summary>
        protected override void CreateLiveTrendbarAndApplyScheduledQuotes(TrendBar liveTrendBar)
        {
            base.CreateLiveTrendbarAndApplyScheduledQuotes(liveTrendBar);

            if (liveTrendBar!=null)
            {
                CreateLiveBarFromHistoricalData(liveTrendBar);
            }
            _chartQuotesReceivedBeforeInitialLiveTrendbarCreated.ForEach(Apply);
        }

        /// <summary>
        /// Takes the previous Heikin-Ashi values from the last bar in Data and the real prices from
        /// the server's live bar. Its UtcLastUpdate is kept, so replayed quotes at or before that
        /// time are skipped as stale.
        /// </summary>
        private void CreateLiveBarFromHistoricalData(TrendBar liveTimeBar)
        {
            if (Data.Count == 0)
            {
                // We need to know liveTrendbarCandle to calculate HA candle, but we don't have it, because we will receive one candle from server, and it's not HA
                _logger.Info("Received only 1 live bar, and it is not HA. Can not initialize first HA bar");
                return;
            }

            double previousHaBarOpen = Data.Open.Last();
            double previousHaBarClose = Data.Close.Last();

            double realOpen = liveTimeBar.Open;
            double realHigh = liveTimeBar.High;
            double realLow = liveTimeBar.Low;
            double realClose = liveTimeBar.Close;

            HandleNewLiveBar(previousHaBarOpen: previousHaBarOpen, previousHaBarClose: previousHaBarClose, realOpen: realOpen, realHigh: realHigh,
                             realLow: realLow, realClose: realClose, quoteStartOfPeriod: liveTimeBar.OpenDateTime.DateTime,
                             tickVolume: liveTimeBar.TickVolume, utcLastUpdateOfLiveBar: liveTimeBar.UtcLastUpdate);
        }

        protected override IPromise<ChartSourcePromiseResult> OnHistoryLoad(ISymbol symbolModel, CancellationToken cancellationToken)
        {
            if (Count == 0)
            {
                throw new InvalidOperationException(); //History will be loaded when data available, we can always load last loaded candle
            }

            var framePeriod = (HeikinAshiTimeFramePeriod)FramePeriod;
            // Ending one millisecond before the earliest loaded bar's open time keeps that bar out
            // of the new request.
            DateTime endDate = Data.OpenTime[0].AddMilliseconds(-1);
            DateTime startDate = _timeFramePeriodsService.GetStartDateByEndDate(framePeriod, endDate);

            var promise = _promiseFactory.Create(true, symbolModel, framePeriod.Value, startDate, endDate, cancellationToken);
            IPromise<HistoricalTrendBarsPromiseResult> historicalChartQuotesLoadResult = _getHistoricalDataQueueService.LoadInQueue(promise, cancellationToken);

            // Older history is returned without the cache merge used by the initial load.
            return historicalChartQuotesLoadResult.ConvertResult(success => ChartSourcePromiseResult.CreateSuccess(new TrendBarsSourceData(success.TrendBars)),
                                                                 _ => ChartSourcePromiseResult.CreateFailed(ChartSourceErrorType.ServerErrorOnHistoryLoad));
        }

        /// <summary>
        /// Removes the readiness listener added in Initialize before the base teardown.
        /// </summary>
        public override void Dispose()
        {
            _timeFramePeriodsService.IsReadyChangedEvent.RemoveListener(this);
            base.Dispose();
        }
    }
}
