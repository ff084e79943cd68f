/*
 * Recalculates the chart viewport's horizontal metrics whenever the panel width, the zoom or the
 * data series changes, and writes them into the shared ViewPort. The constructor subscribes to the
 * panel size event, the zoom listener list and two UI-thread data manager events, and Dispose
 * removes all four. Every trigger leads to Update. It derives the visible record count, the
 * default start index and the scroll limit from the canvas width and the bar width. It compares
 * them with the stored values to build the changed-field flags and then raises the viewport's
 * Changed event.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Exceptions;
using Core.Tools.Extensions;
using Core.Tools.Performance;
using Mobile.AlgoModel.DataManager;
using Mobile.Domain.TestInstrumentation;
using Mobile.ViewModels.Chart.Panels;

namespace Mobile.ViewModels.Chart.Context.ViewPort
{
    public class ViewPortController : MemoryTrackingObject, IViewPortController, IZoomParametersChangedListener
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ViewPortController));
        /// <summary>
        /// Share of the canvas width left empty to the right of the newest bar at the default
        /// position, while the maximum share sets how far past the data the user may scroll.
        /// </summary>
        private const double InitialSpacePercents = 0.10; // from canvas width
        private const double MaximumSpacePercents = 0.9;  // from canvas width


        readonly IChartContext _chartContext;
        readonly ViewPort _viewPort;
        readonly IPanelViewModel _panelViewModel;
        readonly IStartCoordinateCoerceService _startCoordinateCoerceService;

        public ViewPortController(IChartContext chartContext, ViewPort viewPort, IPanelViewModel panelViewModel
            , IStartCoordinateCoerceService startCoordinateCoerceService)
        {
            _chartContext = chartContext;
            _viewPort = viewPort;
            _panelViewModel = panelViewModel;
            _startCoordinateCoerceService = startCoordinateCoerceService;

            _panelViewModel.SizeProvider.SizeChanged += OnHorizontalSizeChanged;
            _chartContext.ZoomParametersChangedEvent.AddListener(this);
            _chartContext.UIThreadDataManager.AllDataSeriesChanged += OnAllDataSeriesChanged;
            _chartContext.UIThreadDataManager.SingleItemChanged += OnSingleItemChanged;
        }

        public void UpdatePosition(ChartXCoordinate desiredXCoordinate, CoercionMode coercionMode)
        {
            using (SystemTrace.Measure())
            {
                // The coerce service may change the requested index, and Position is flagged as
                // changed even when the coerced value equals the old one.
                var coercedXCoordinate = _startCoordinateCoerceService.Coerce(desiredXCoordinate, coercionMode, _chartContext);

                _viewPort.XCoordinate = coercedXCoordinate;
                Update(ViewPortFields.Position);
            }
        }

        public void OnZoomParametersChanged()
        {
            Update();
        }

        private void OnSingleItemChanged(SingleItemChangedEventArgs args)
        {
            // Other single-item actions do not cause a recalculation.
            if (args.Action == SingleItemChangedEventArgsAction.Append)
            {
                Update();
            }
        }

        private void OnAllDataSeriesChanged()
        {
            Update();
        }

        private void OnHorizontalSizeChanged(SizeChangeType sizeChangeType)
        {
            // Only vertical changes are skipped. Any other kind recalculates first and then raises
            // SizeChanged, so its listeners see updated values.
            if (sizeChangeType == SizeChangeType.Vertical)
                return;
            
            Update();

            _viewPort.RaiseSizeChanged();
        }

        [SuppressMessage("StyleCopPlus.StyleCopPlusRules", "SP2003:InsertSpaceAfterArithmeticExpression", Justification = "Much more readable form")]
        private void Update(ViewPortFields changedFields = ViewPortFields.None)
        {
            using (SystemTrace.Measure(nameof(Update)))
            {
                // These are declared outside the try so the overflow handler can log what had been
                // computed, and any value not yet reached stays 0.
                double widthPixels = 0;
                double regularFreeSpacePixels = 0;
                double initialFreeSpacePixels = 0;
                double totalBarWidthPixels = 0;
                double regularFreeSpaceBars = 0;
                double initialFreeSpaceBars = 0;
                int regularInvisibleBarsCountOnTheRight = 0;
                int initialInvisibleBarsCountOnTheRight = 0;
                int visibleRecordCount = 0;
                int regularDefaultStartIndex = 0;
                int initialDefaultStartIndex = 0;

                try
                {
                    var uiThreadDataManager = _chartContext.UIThreadDataManager;

                    // Example: width 1000 and bar width 10 give free-space pixels 900 and 100,
                    // free-space bars 90 and 10, and a visible count of 100.
                    widthPixels = _panelViewModel.SizeProvider.WidthInPixels;
                    regularFreeSpacePixels = MaximumSpacePercents * widthPixels;
                    initialFreeSpacePixels = InitialSpacePercents * widthPixels;
                    totalBarWidthPixels = _chartContext.ZoomParameters.TotalBarWidthPixels;

                    regularFreeSpaceBars = regularFreeSpacePixels / totalBarWidthPixels;
                    initialFreeSpaceBars = initialFreeSpacePixels / totalBarWidthPixels;

                    // The checked casts turn an infinite, NaN or out-of-range result, for example
                    // from a zero bar width, into an OverflowException.
                    regularInvisibleBarsCountOnTheRight = checked((int)Math.Ceiling(regularFreeSpaceBars));
                    initialInvisibleBarsCountOnTheRight = checked((int)Math.Ceiling(initialFreeSpaceBars));

                    visibleRecordCount = GetVisibleRecordCount(widthPixels, totalBarWidthPixels);

                    // With 500 records from the example, the scroll limit is 500-100+90=490 and
                    // the default start is 500-100+10=410, which leaves 10 empty bars, or 10% of
                    // the width, on the right.
                    regularDefaultStartIndex = Math.Max(0, checked(uiThreadDataManager.RecordCount - visibleRecordCount + regularInvisibleBarsCountOnTheRight));

                    initialDefaultStartIndex = Math.Max(0, checked(uiThreadDataManager.RecordCount - visibleRecordCount + initialInvisibleBarsCountOnTheRight));

                    // True only when the current start index equals the default start exactly, so
                    // any scroll away from it clears the flag.
                    var atTheRightestPosition = _viewPort.XCoordinate.Index == initialDefaultStartIndex;

                    if (_viewPort.VisibleRecordCount != visibleRecordCount)
                        changedFields |= ViewPortFields.VisibleRecordCount;

                    if (_viewPort.AtTheRightestPosition != atTheRightestPosition)
                        changedFields |= ViewPortFields.AtTheRightestPosition;

                    if (_viewPort.RecordCount != _chartContext.UIThreadDataManager.RecordCount)
                        changedFields |= ViewPortFields.RecordCount;

                    // The new values are stored only after the comparisons above, because those
                    // comparisons read the old ones.
                    _viewPort.VisibleRecordCount = visibleRecordCount;
                    // The last visible index is the current start index plus the visible count.
                    _viewPort.MaxVisibleIndex = checked(_viewPort.XCoordinate.Index + visibleRecordCount);
                    _viewPort.DefaultStartIndex = initialDefaultStartIndex;
                    _viewPort.MaxEndXIndexToScrollTo = regularDefaultStartIndex;
                    _viewPort.AtTheRightestPosition = atTheRightestPosition;
                    _viewPort.RecordCount = _chartContext.UIThreadDataManager.RecordCount;

                    // Changed is raised on every update that completes, even when no flag is set.
                    _viewPort.RaiseChanged(changedFields);
                }
                catch (OverflowException exc)
                {
                    // The overflow is logged at info level with the intermediate values and is not
                    // rethrown, and Changed is not raised.
                    var infoMessage =
                        string.Format("OverflowException: {0}:{1} , {2}:{3} , ", "widthPixels", widthPixels, "regularFreeSpacePixels", regularFreeSpacePixels) +
                        string.Format("{0}:{1} , {2}:{3} , ", "initialFreeSpacePixels", initialFreeSpacePixels, "totalBarWidthPixels", totalBarWidthPixels) +
                        string.Format("{0}:{1} , {2}:{3} , ", "totalBarWidthPixels", totalBarWidthPixels, "regularFreeSpaceBars", regularFreeSpaceBars) +
                        string.Format("{0}:{1} , ", "initialFreeSpaceBars", initialFreeSpaceBars) +
                        string.Format("{0}:{1} , {2}:{3} , ", "regularInvisibleBarsCountOnTheRight", regularInvisibleBarsCountOnTheRight, "visibleRecordCount", visibleRecordCount) +
                        string.Format("{0}:{1} , {2}:{3} , ", "regularDefaultStartIndex", regularDefaultStartIndex, "initialDefaultStartIndex", initialDefaultStartIndex) +
                        string.Format("{0}:{1}", "initialInvisibleBarsCountOnTheRight", initialInvisibleBarsCountOnTheRight);

                    _logger.InfoException(exc, infoMessage);
                }
            }
        }

        private static int GetVisibleRecordCount(double canvasWidth, double totalBarWidth)
        {
            // A zero width returns 0 instead of dividing, because 0 divided by a zero bar width
            // would give NaN.
            if (canvasWidth == 0)
                return 0;

            return checked((int)Math.Ceiling(canvasWidth / totalBarWidth));
        }

        /// <summary>
        /// Removes each subscription made in the constructor, so the context and the size provider
        /// stop calling this instance.
        /// </summary>
        public void Dispose()
        {
            _panelViewModel.SizeProvider.SizeChanged -= OnHorizontalSizeChanged;
            _chartContext.ZoomParametersChangedEvent.RemoveListener(this);
            _chartContext.UIThreadDataManager.AllDataSeriesChanged -= OnAllDataSeriesChanged;
            _chartContext.UIThreadDataManager.SingleItemChanged -= OnSingleItemChanged;
        }
    }
}
