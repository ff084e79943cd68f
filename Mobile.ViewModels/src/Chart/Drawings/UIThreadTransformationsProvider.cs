/*
 * Converts between prices, dates and pixel coordinates for one chart panel on the UI thread.
 * Prices go through the panel's Y transformation and dates through the chart's date-time
 * transformation calculator. The provider also tracks readiness, which is true only once the
 * UI-thread data manager has loaded history and holds at least one record. TransformationsChanged
 * is raised when either transformation changes while ready, and once more whenever readiness turns
 * from false to true. Listeners can therefore recompute pixels only while data exists. The
 * constructor computes readiness and registers three listeners, and Dispose removes them.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Mobile.AlgoModel.DataManager;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Drawings;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Drawings
{
    [Export(InstanceKind.SingleInstance, "Chart", typeof(IUIThreadTransformationsProvider))]
    public sealed class UIThreadTransformationsProvider : ReadyStatusProviderBase, IUIThreadTransformationsProvider, IDisposable, IPriceTransformationChangedListener, IDateTimeTransformationChangedListener
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("UIThreadTransformationsProvider");

        private readonly IPanelContext _panelContext;

        public UIThreadTransformationsProvider(IPanelContext panelContext)
            : base(Core.Tools.Threading.ThreadKind.UI)
        {
            _panelContext = panelContext;
            // Readiness is computed before the listeners are added. Any raise from this call
            // reaches no subscriber, since nothing outside can attach to the event before the
            // constructor returns.
            RecalculateIsReady();
            _panelContext.PriceTransformationChangedEvent.AddListener(this, true);
            _panelContext.ChartContext.DateTimeTransformationChangedEvent.AddListener(this, true);
            _panelContext.ChartContext.UIThreadDataManager.IsHistoryLoadedChanged += UIThreadDataManagerOnIsHistoryLoadedChanged;
        }

        public void OnDateTimeTransformationChanged()
        {
            // Changes while not ready are dropped. The later false-to-true transition in
            // RecalculateIsReady raises the event instead.
            if (IsReady)
            {
                TransformationsChanged.Raise();
            }
        }

        public void OnYTransformationChanged()
        {
            if (IsReady)
            {
                TransformationsChanged.Raise();
            }
        }

        public double GetPixelByPrice(double price)
        {
            return _panelContext.YTransformation.GetPixelByPrice(price);
        }

        public double GetPriceByPixel(double yPixel)
        {
            return _panelContext.YTransformation.GetPriceByPixel(yPixel);
        }

        public PixelCoordinates GetPixelCoordinates(IPoint point)
        {
            // A missing date or price falls back to default(DateTime) or 0, and an x pixel the
            // calculator returns as null becomes 0. A point with no price, for example, gets the y
            // pixel of price 0.
            var xPixel = _panelContext.ChartContext.DateTimeTransformationCalculator.GetAbsolutePixelByDateTime(_panelContext.ChartContext.DateTimeTransformation, point.DateTime.GetValueOrDefault());
            var yPixel = _panelContext.YTransformation.GetPixelByPrice(point.Price.GetValueOrDefault());
            return new PixelCoordinates(xPixel.GetValueOrDefault(), yPixel);
        }

        public PixelCoordinates GetPixelCoordinates(double price, DateTime dateTime)
        {
            var xPixel = _panelContext.ChartContext.DateTimeTransformationCalculator.GetAbsolutePixelByDateTime(_panelContext.ChartContext.DateTimeTransformation, dateTime);
            var yPixel = _panelContext.YTransformation.GetPixelByPrice(price);
            return new PixelCoordinates(xPixel.GetValueOrDefault(), yPixel);
        }

        public DateTime GetAbsoluteDateTimeByPixel(double xPixel)
        {
            return _panelContext.ChartContext.DateTimeTransformationCalculator.GetAbsoluteDateTimeByPixel(_panelContext.ChartContext.DateTimeTransformation, xPixel);
        }

        /// <summary>
        /// Unlike GetPixelCoordinates, this passes a null x pixel through to the caller instead of
        /// turning it into 0.
        /// </summary>
        public double? GetAbsolutePixelByDateTime(DateTime dateTime)
        {
            return _panelContext.ChartContext.DateTimeTransformationCalculator.GetAbsolutePixelByDateTime(_panelContext.ChartContext.DateTimeTransformation, dateTime);
        }

        public IPoint GetPoint(PixelCoordinates pixelCoordinates)
        {
            var dateTime = _panelContext.ChartContext.DateTimeTransformationCalculator.GetAbsoluteDateTimeByPixel(_panelContext.ChartContext.DateTimeTransformation, pixelCoordinates.X);
            var price = _panelContext.YTransformation.GetPriceByPixel(pixelCoordinates.Y);
            // Point takes the price first and the date second.
            return new Point(price, dateTime);
        }

        public event Action TransformationsChanged;

        /// <summary>
        /// Reads the current data manager and chart state on each call and joins them into one
        /// diagnostic line for logging.
        /// </summary>
        public string GetLogsForCTXM10673()
        {
            return $"IsHistoryLoaded: {_panelContext.ChartContext.UIThreadDataManager.IsHistoryLoaded}; "
                + $"RecordCount: {_panelContext.ChartContext.UIThreadDataManager.RecordCount}; "
                + $"ChartFramePeriod: {_panelContext.ChartContext.UIThreadDataManager.ChartFramePeriod}; "
                + $"Mode: {_panelContext.ChartContext.Mode.Value}"
                + $"ScrollState: {_panelContext.ChartContext.ScrollState}"
                + $"SymbolName: {_panelContext.ChartContext.SymbolName}";
        }

        private void UIThreadDataManagerOnIsHistoryLoadedChanged()
        {
            // Only a change in IsHistoryLoaded triggers recalculation. RecordCount is read here
            // and in the constructor but has no handler of its own.
            RecalculateIsReady();
        }

        private void RecalculateIsReady()
        {
            // The old value is captured before assignment so the false-to-true transition can be
            // detected below.
            var previousIsReady = IsReady;
            var uiThreadReadOnlyDataManager = _panelContext.ChartContext.UIThreadDataManager;
            var isReady = uiThreadReadOnlyDataManager.IsHistoryLoaded && uiThreadReadOnlyDataManager.RecordCount > 0;
            // Logging happens only when readiness actually flips, not on every recalculation.
            if (IsReady != isReady)
            {
                _logger.Info($"CTXM-10673 New is ready {isReady}, IsHistoryLoaded {uiThreadReadOnlyDataManager.IsHistoryLoaded}, RecordCount {uiThreadReadOnlyDataManager.RecordCount}");
            }

            IsReady = isReady;
            // Only the rise raises the event, and losing readiness raises nothing. History loaded
            // with 0 records stays not ready. A later history change that finds 500 records turns
            // readiness on and raises once.
            if (!previousIsReady &&
                isReady)
            {
                TransformationsChanged.Raise();
            }
        }

        public void Dispose()
        {
            // Dispose removes the same three subscriptions the constructor made.
            _panelContext.PriceTransformationChangedEvent.RemoveListener(this);
            _panelContext.ChartContext.DateTimeTransformationChangedEvent.RemoveListener(this);
            _panelContext.ChartContext.UIThreadDataManager.IsHistoryLoadedChanged -= UIThreadDataManagerOnIsHistoryLoadedChanged;
        }
    }
}
