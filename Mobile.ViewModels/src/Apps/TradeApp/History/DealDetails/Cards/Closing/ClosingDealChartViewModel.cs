/*
 * Builds the chart state for a closed deal: historical trend bars around the span from position
 * open to deal execution, marker points from the deal's offsets, and a price range that covers
 * both. The constructor only stores services, derives TradeSide and DealHasProfit, creates a
 * main-thread data manager and wraps each changing value in a thread-safe field. InitializeAsync
 * does all loading in one fixed sequence: pick the timeframe and dates, fetch the bars and feed
 * them to the data manager, set the view port, points and range, sync to a UI-thread data manager,
 * build the date-time calculator, then set IsDataLoaded. Dispose releases the thread-safe fields.
 */
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.AlgoModel.Chart;
using Mobile.AlgoModel.DataManager;
using Mobile.Domain.ChartFrames;
using Mobile.Domain.ChartSource;
using Mobile.Domain.Deals;
using Mobile.Domain.Traders;
using Mobile.Domain.TrendBars;
using Mobile.Domain.User;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing.Services;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Context.ViewPort;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Instrumentation.Threading;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

#nullable enable
namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing
{
    public sealed class ClosingDealChartViewModel : ViewModel, IClosingDealChartViewModel, IViewModel, System.ComponentModel.INotifyPropertyChanged, System.IDisposable
    {
        private static readonly ILogger _logger;
        private readonly IClosingDealChartPointsCalculator _closingDealChartPointsCalculator;

        private readonly IClosingDealMainThreadDataManagerToUIThreadDataManagerSyncService _closingDealMainThreadDataManagerToUIThreadDataManagerSyncService;

        /// <summary>
        /// Handed unchanged to the points calculator during InitializeAsync; the chart reads
        /// nothing else from them.
        /// </summary>
        private readonly IClosingDealOffset[] _closingDealOffsets;

        /// <summary>
        /// Exposes the data manager's RecordCount as TrendBarsCount; InitializeAsync calls Refresh
        /// on it right after the bars are loaded so the property picks up the new record count.
        /// </summary>
        private readonly ICalculatedField<int> _dataCountField;

        /// <summary>
        /// Receives the fetched bars through the history command; its High and Low series feed
        /// MinMax, and it is the source that is synced into UIThreadDataManager.
        /// </summary>
        private readonly IMainThreadDataManager _dataManager;

        private readonly IDataManagerChartSourceCommandFactory _dataManagerChartSourceCommandFactory;

        private readonly IMobileThreadSafeField<IDateTimeTransformationCalculator?> _dateTimeTransformationCalculatorField;

        private readonly IGetHistoricalTrendBarsFromServerService _getHistoricalTrendBarsFromServerService;

        private readonly IMobileThreadSafeField<bool> _isDataLoadedField;

        private readonly IMobileThreadSafeField<MinMax?> _minMaxField;

        /// <summary>
        /// Stays null until InitializeAsync reaches the points step, which happens only when bars
        /// were found.
        /// </summary>
        private readonly IMobileThreadSafeField<List<IClosingDealChartPointViewModel>?> _pointsField;

        private readonly IDeal _startingDeal;

        private readonly ITimeframeAndDatesWithMarginForHistoricalTrendBarsRequestCalculator _timeframeAndDatesWithMarginForHistoricalTrendBarsRequestCalculator;

        private readonly IMobileThreadSafeField<string?> _timeFrameDisplayNameField;

        private readonly IMobileThreadSafeField<TimeFrame?> _timeFrameField;

        private readonly IMobileThreadSafeField<IUIThreadDataManager?> _uiThreadDataManagerField;

        private readonly IMobileThreadSafeField<IViewPort?> _viewPortField;

        /// <summary>
        /// The side opposite to the deal's own side, for example Sell for a Buy deal.
        /// </summary>
        public TradeSide TradeSide { get; }

        /// <summary>
        /// Null until the sync step near the end of InitializeAsync has completed.
        /// </summary>
        public IUIThreadDataManager? UIThreadDataManager
        {
            get
            {
                return _uiThreadDataManagerField.Get();
            }
            private set
            {
                _uiThreadDataManagerField.Set(value, "UIThreadDataManager");
            }
        }

        public int TrendBarsCount => _dataCountField.Value;

        public MinMax? MinMax
        {
            get
            {
                return _minMaxField.Get();
            }
            private set
            {
                _minMaxField.Set(value, "MinMax");
            }
        }

        public IViewPort? ViewPort
        {
            get
            {
                return _viewPortField.Get();
            }
            private set
            {
                _viewPortField.Set(value, "ViewPort");
            }
        }

        /// <summary>
        /// Becomes true only as the last step of a load that found bars; when the fetch returns no
        /// bars it stays false.
        /// </summary>
        public bool IsDataLoaded
        {
            get
            {
                return _isDataLoadedField.Get();
            }
            private set
            {
                _isDataLoadedField.Set(value, "IsDataLoaded");
            }
        }

        /// <summary>
        /// Zero net profit counts as profit, since the check is NetProfit &gt;= 0.
        /// </summary>
        public bool DealHasProfit { get; }

        public TimeFrame? TimeFrame
        {
            get
            {
                return _timeFrameField.Get();
            }
            private set
            {
                _timeFrameField.Set(value, "TimeFrame");
            }
        }

        public string? TimeFrameDisplayName
        {
            get
            {
                return _timeFrameDisplayNameField.Get();
            }
            set
            {
                _timeFrameDisplayNameField.Set(value, "TimeFrameDisplayName");
            }
        }

        /// <summary>
        /// Built from UIThreadDataManager, so it stays null until that sync has finished.
        /// </summary>
        public IDateTimeTransformationCalculator? DateTimeTransformationCalculator
        {
            get
            {
                return _dateTimeTransformationCalculatorField.Get();
            }
            set
            {
                _dateTimeTransformationCalculatorField.Set(value, "DateTimeTransformationCalculator");
            }
        }

        public IUserTimeOffsetService UserTimeOffsetService { get; }

        public List<IClosingDealChartPointViewModel>? Points
        {
            get
            {
                return _pointsField.Get();
            }
            private set
            {
                _pointsField.Set(value, "Points");
            }
        }

        /// <summary>
        /// Only captures dependencies and creates state; no data is fetched here, so callers must
        /// await InitializeAsync before the chart has anything to show.
        /// </summary>
        public ClosingDealChartViewModel(IDeal deal, IClosingDealOffset[] closingDealOffsetsOffsets, IMainThreadDataManagerFactory mainThreadDataManagerFactory, IGetHistoricalTrendBarsFromServerService getHistoricalTrendBarsFromServerService, IDataManagerChartSourceCommandFactory dataManagerChartSourceCommandFactory, ITimeframeAndDatesWithMarginForHistoricalTrendBarsRequestCalculator timeframeAndDatesWithMarginForHistoricalTrendBarsRequestCalculator, IUserTimeOffsetService userTimeOffsetService, IClosingDealChartPointsCalculator closingDealChartPointsCalculator, IClosingDealMainThreadDataManagerToUIThreadDataManagerSyncService closingDealMainThreadDataManagerToUIThreadDataManagerSyncService)
        {
            _getHistoricalTrendBarsFromServerService = getHistoricalTrendBarsFromServerService;
            _dataManagerChartSourceCommandFactory = dataManagerChartSourceCommandFactory;
            _timeframeAndDatesWithMarginForHistoricalTrendBarsRequestCalculator = timeframeAndDatesWithMarginForHistoricalTrendBarsRequestCalculator;
            _closingDealChartPointsCalculator = closingDealChartPointsCalculator;
            _closingDealMainThreadDataManagerToUIThreadDataManagerSyncService = closingDealMainThreadDataManagerToUIThreadDataManagerSyncService;
            UserTimeOffsetService = userTimeOffsetService;
            _startingDeal = deal;
            _closingDealOffsets = closingDealOffsetsOffsets;
            TradeSide = deal.TradeSide.Invert();
            DealHasProfit = deal.NetProfit >= 0m;
            // Created once per view model in the constructor; every later step of the load reads
            // from and writes to this one instance.
            _dataManager = mainThreadDataManagerFactory.Create();
            _timeFrameField = MobileThreadSafeFields.CreateMutable<TimeFrame?>(this);
            _timeFrameDisplayNameField = MobileThreadSafeFields.CreateMutable<string?>(this);
            _minMaxField = MobileThreadSafeFields.CreateMutable<MinMax?>(this);
            _viewPortField = MobileThreadSafeFields.CreateMutable<IViewPort?>(this);
            _pointsField = MobileThreadSafeFields.CreateMutable<List<IClosingDealChartPointViewModel>?>(this);
            _dateTimeTransformationCalculatorField = MobileThreadSafeFields.CreateMutable<IDateTimeTransformationCalculator?>(this);
            _dataCountField = CalculatedFields.CreateCalculatedField(this, "TrendBarsCount", () => _dataManager.RecordCount);
            // Starts explicitly as false so bindings see a not-loaded state before InitializeAsync
            // runs.
            _isDataLoadedField = MobileThreadSafeFields.CreateMutable(this, initialValue: false);
            _uiThreadDataManagerField = MobileThreadSafeFields.CreateMutable<IUIThreadDataManager?>(this);
        }

        public async Task InitializeAsync(IPublicCancellationToken token)
        {
            // The calculator turns the span from position open time to execution time into a
            // timeframe, a From/To window with margin, and a bar count limit, all of which the
            // fetch below uses.
            GetHistoricalTrendBarsRequestArguments timeFrameAndDatesWithMargin = await _timeframeAndDatesWithMarginForHistoricalTrendBarsRequestCalculator.Calculate(_startingDeal.PositionOpenTime.Value, _startingDeal.ExecutionTimeUtc, token);
            // TimeFrame and its short name are published before the fetch, so they are set even
            // when no bars are found.
            TimeFrame = timeFrameAndDatesWithMargin.TimeFrame;
            TimeFrameDisplayName = timeFrameAndDatesWithMargin.TimeFrame.ToShortName();
            List<Mobile.Domain.TrendBars.TrendBar>? source = await _getHistoricalTrendBarsFromServerService.GetHistoricalTrendBarsFromServer(_startingDeal.Symbol, timeFrameAndDatesWithMargin.TimeFrame, timeFrameAndDatesWithMargin.From, timeFrameAndDatesWithMargin.To, timeFrameAndDatesWithMargin.CountLimit, token);
            // A null or empty result ends the load early: ViewPort, Points, MinMax and
            // UIThreadDataManager stay null and IsDataLoaded stays false.
            if (source == null || !source.Any())
            {
                _logger.Info($"No trend bars found for symbol {_startingDeal.Symbol} for " + $"{timeFrameAndDatesWithMargin.From} to {timeFrameAndDatesWithMargin.To}");
                return;
            }
            TrendBarsSourceData data = new TrendBarsSourceData(source);
            // The frame period comes from the same timeframe the bars were requested with, so the
            // manager's period matches the fetched data.
            _dataManager.ChartFramePeriod = new StandardTimeFramePeriod(timeFrameAndDatesWithMargin.TimeFrame);
            // The history command is sized by the fetched bar count and fills the data manager
            // with those bars.
            _dataManagerChartSourceCommandFactory.CreateHistoryCommand(_dataManager, data.Count).Handle(data);
            // The view port shows every record at once and is pinned to the right edge; with 120
            // records, the start index is 0 and MaxVisibleIndex, VisibleRecordCount and
            // RecordCount are all 120.
            ViewPort = new ViewPort
            {
                XCoordinate = default(ChartXCoordinate),
                MaxVisibleIndex = _dataManager.RecordCount,
                VisibleRecordCount = _dataManager.RecordCount,
                DefaultStartIndex = 0,
                AtTheRightestPosition = true,
                RecordCount = _dataManager.RecordCount
            };
            // Points come from the deal and its offsets only, not from the bars.
            Points = _closingDealChartPointsCalculator.Calculate(_startingDeal, _closingDealOffsets);
            // The range spans all highs, all lows and every point price, so markers outside the
            // bar range still fit; for example highs up to 1.105 and a point at 1.110 give a
            // maximum of 1.110.
            MinMax = _dataManager.High.Data.Concat(_dataManager.Low.Data).Concat(from x in Points
                                                                                 select (double)x.Price).GetMinMax();
            // The history-loaded notification and the count refresh run after the data manager is
            // filled, so TrendBarsCount reports the loaded records.
            _dataManager.RaiseHistoryLoaded();
            _dataCountField.Refresh();
            // The UI-thread copy is made only after the main-thread manager is fully loaded; the
            // calculator on the next line is built from it.
            UIThreadDataManager = await _closingDealMainThreadDataManagerToUIThreadDataManagerSyncService.Sync(_dataManager, token);
            DateTimeTransformationCalculator = new DateTimeTransformationCalculator(new DateTimeCalculationService(UIThreadDataManager, ExtrapolationBarsFactory.CreateAverageOld(UIThreadDataManager)), UserTimeOffsetService);
            // Set last, so code that waits for IsDataLoaded can rely on every other property
            // already being populated.
            IsDataLoaded = true;
        }

        /// <summary>
        /// Releases the thread-safe fields created in the constructor.
        /// </summary>
        public void Dispose()
        {
            _uiThreadDataManagerField.Dispose();
            _dateTimeTransformationCalculatorField.Dispose();
            _pointsField.Dispose();
            _isDataLoadedField.Dispose();
            _minMaxField.Dispose();
            _timeFrameField.Dispose();
            _timeFrameDisplayNameField.Dispose();
            _viewPortField.Dispose();
        }

        static ClosingDealChartViewModel()
        {
            _logger = LoggerFactory.GetClassLogger("ClosingDealChartViewModel");
        }
    }
}
