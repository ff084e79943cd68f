/*
 * Drives the crosshair inside one panel's grid area from touch input. While the crosshair tool is
 * active, the controller creates tap and single-pointer scroll recognizers on the grid. It also
 * listens for chart date-time and panel price transformation changes. A tap moves the crosshair to
 * the touched point. A scroll moves the primary crosshair, or the measure crosshair while
 * measuring, by the drag delta, clamped to the grid. When a transformation changes, each
 * crosshair's stored chart point is projected to pixels again so it stays on the same data.
 * Deactivation and Dispose release the recognizers and listeners.
 */
using Core.Tools.Extensions;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Geometry;
using Mobile.Domain.TestInstrumentation;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Crosshair;
using Mobile.ViewModels.Chart.Crosshair.Tool;
using Mobile.ViewModels.Chart.Extensions;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Base.MvcAbstractions;

namespace Mobile.ViewModels.Chart.Controllers
{
    public class CrosshairPanelController : MemoryTrackingObject, ICrosshairPanelController, IPriceTransformationChangedListener, IDateTimeTransformationChangedListener
    {
        private const int CrosshairOffset = 50;

        /// <summary>
        /// When measuring starts, the measure crosshair is placed this far from the primary one.
        /// For example, a primary crosshair at (100, 200) puts the measure point at (150, 250).
        /// </summary>
        private readonly PixelDelta _measureOffset = new PixelDelta(CrosshairOffset, CrosshairOffset);
        private readonly bool _centerOnActivated;
        private readonly IChartContext _chartContext;
        private readonly ICrosshairToolPanelViewModel _crosshairToolPanelViewModel;
        private readonly IViewWithSize _gridArea;
        private readonly IPanelContext _panelContext;
        private readonly ISinglePointerScrollGestureRecognizerFactory _singlePointerScrollGestureRecognizerFactory;
        private readonly ISingleTapGestureRecognizerFactory _singleTapGestureRecognizerFactory;
        private ISinglePointerScrollGestureRecognizer _singlePointerScrollGestureRecognizer;
        private ISingleTapGestureRecognizer _singleTapGestureRecognizer;
        public CrosshairPanelController(
            bool centerOnActivated,
            IPanelContext panelContext,
            ICrosshairToolPanelViewModel crosshairToolPanelViewModel,
            IViewWithSize gridArea,
            ISingleTapGestureRecognizerFactory singleTapGestureRecognizerFactory,
            ISinglePointerScrollGestureRecognizerFactory singlePointerScrollGestureRecognizerFactory)
        {
            _centerOnActivated = centerOnActivated;
            _panelContext = panelContext;
            _crosshairToolPanelViewModel = crosshairToolPanelViewModel;
            _gridArea = gridArea;
            _singleTapGestureRecognizerFactory = singleTapGestureRecognizerFactory;
            _singlePointerScrollGestureRecognizerFactory = singlePointerScrollGestureRecognizerFactory;

            // These subscriptions live for the controller's whole lifetime and are undone only in
            // Dispose.
            _crosshairToolPanelViewModel.Activated += Activate;
            _crosshairToolPanelViewModel.Deactivated += Deactivate;

            _crosshairToolPanelViewModel.MeasureActivated += OnMeasureActivated;

            _chartContext = _panelContext.ChartContext;
            _chartContext.UIThreadDataManager.AllDataSeriesChanged += OnAllDataSeriesChanged;

            // A tool that is already active when the controller is built gets its gestures wired
            // here rather than through the Activated handler.
            if (_crosshairToolPanelViewModel.IsActive)
            {
                Activate();
            }
        }

        /// <summary>
        /// The panel counts as focused only when the primary crosshair's price line currently holds
        /// a price. Scroll and measure input are ignored otherwise.
        /// </summary>
        private bool IsViewModelFocused =>
            (_crosshairToolPanelViewModel.PrimaryCrosshairPanelViewModel.UIThreadPriceLineViewModel?.Price != null);

        public void OnDateTimeTransformationChanged()
        {
            ThreadAssert.IsUI();

            // Both crosshairs are re-projected because either may hold a chart point that now maps
            // to different pixels.
            UpdateVariableCrosshairPanelViewModel(_crosshairToolPanelViewModel.PrimaryCrosshairPanelViewModel);
            UpdateVariableCrosshairPanelViewModel(_crosshairToolPanelViewModel.MeasureCrosshairPanelViewModel);
        }

        public void OnYTransformationChanged()
        {
            ThreadAssert.IsUI();

            UpdateVariableCrosshairPanelViewModel(_crosshairToolPanelViewModel.PrimaryCrosshairPanelViewModel);
            UpdateVariableCrosshairPanelViewModel(_crosshairToolPanelViewModel.MeasureCrosshairPanelViewModel);
        }

        private void OnAllDataSeriesChanged()
        {
            if (!_crosshairToolPanelViewModel.IsActive)
            {
                return;
            }

            // Cycling the tool off and on after the data series are replaced, then centering,
            // restarts the crosshair on the new data.
            _crosshairToolPanelViewModel.Deactivate();
            _crosshairToolPanelViewModel.Activate();
            CenterIfNeeded();
        }

        private void OnMeasureActivated()
        {
            ThreadAssert.IsUI();

            var primaryCrosshairPanelViewModel = _crosshairToolPanelViewModel.PrimaryCrosshairPanelViewModel;

            // Without a primary pixel position there is nothing to offset from, so measuring
            // starts without moving anything.
            if (!IsViewModelFocused || primaryCrosshairPanelViewModel.PixelCoordinates == null)
            {
                return;
            }

            var newDesiredChartPoint = (primaryCrosshairPanelViewModel.PixelCoordinates.Value + _measureOffset);
            _crosshairToolPanelViewModel.SetDesiredChartPoint(newDesiredChartPoint);
        }

        private void Activate()
        {
            ThreadAssert.IsUI();

            SubscribeToInteractions();

            CenterIfNeeded();
        }

        private void CenterIfNeeded()
        {
            // Centering happens only when the prime crosshair model is inactive and the controller
            // was created with centerOnActivated, so an existing crosshair position is never
            // overridden.
            if (_chartContext.CrosshairToolModel.Prime.IsActive || !_centerOnActivated)
            {
                return;
            }

            // Places the crosshair at the middle of the grid, for example (200, 150) for a 400 by
            // 300 area.
            var x = _gridArea.Width / 2;
            var y = _gridArea.Height / 2;
            var desiredChartPoint = new PixelCoordinates(x, y);
            _crosshairToolPanelViewModel.SetDesiredChartPoint(desiredChartPoint);
        }

        private void SubscribeToInteractions()
        {
            // New recognizers are created on every activation and released and cleared in
            // UnsubscribeFromInteractionsIfNeeded.
            _singleTapGestureRecognizer = _singleTapGestureRecognizerFactory.Create(_gridArea);
            _singleTapGestureRecognizer.SingleTap += OnSingleTap;

            _singlePointerScrollGestureRecognizer = _singlePointerScrollGestureRecognizerFactory.Create(_gridArea);
            _singlePointerScrollGestureRecognizer.Scroll += OnScroll;

            // Transformation listeners are attached only while the tool is active, so
            // re-projection work stops once it is deactivated.
            _chartContext.DateTimeTransformationChangedEvent.AddListener(this);
            _panelContext.PriceTransformationChangedEvent.AddListener(this);
        }

        private void Deactivate()
        {
            ThreadAssert.IsUI();

            UnsubscribeFromInteractionsIfNeeded();
        }

        private void OnScroll(PixelCoordinates pixelCoordinates, PixelDelta delta)
        {
            ThreadAssert.IsUI();

            if (!IsViewModelFocused)
            {
                return;
            }

            // The drag moves whichever crosshair is being manipulated: the measure one while
            // measuring, otherwise the primary one.
            var crosshairToVM = _crosshairToolPanelViewModel.IsMeasureActive
                ? _crosshairToolPanelViewModel.MeasureCrosshairPanelViewModel
                : _crosshairToolPanelViewModel.PrimaryCrosshairPanelViewModel;

            if (crosshairToVM.PixelCoordinates == null)
            {
                return;
            }

            // The delta is added to the current position and the result is clamped to the grid.
            // For example, (390, 100) plus (30, 0) in a 400-wide grid is pulled back inside.
            var pointCoordinatesFromExtension = (crosshairToVM.PixelCoordinates.Value + delta).AdjustTo(_gridArea);

            _crosshairToolPanelViewModel.SetDesiredChartPoint(pointCoordinatesFromExtension);
        }

        private void OnSingleTap(PixelCoordinates coordinates)
        {
            ThreadAssert.IsUI();
            if (!_crosshairToolPanelViewModel.IsActive)
            {
                return;
            }

            // While measuring with no focused primary crosshair, taps are ignored. Otherwise the
            // tapped point is used as given, without clamping.
            if (!IsViewModelFocused && _crosshairToolPanelViewModel.IsMeasureActive)
            {
                return;
            }

            _crosshairToolPanelViewModel.SetDesiredChartPoint(coordinates);
        }

        private void UnsubscribeFromInteractionsIfNeeded()
        {
            // The null checks and the clearing of each field let Dispose run after Deactivate
            // without releasing a recognizer twice.
            if (_singlePointerScrollGestureRecognizer != null)
            {
                _singlePointerScrollGestureRecognizer.Scroll -= OnScroll;
                _singlePointerScrollGestureRecognizer.Release();
                _singlePointerScrollGestureRecognizer = null;
            }

            if (_singleTapGestureRecognizer != null)
            {
                _singleTapGestureRecognizer.SingleTap -= OnSingleTap;
                _singleTapGestureRecognizer.Release();
                _singleTapGestureRecognizer = null;
            }

            _chartContext.DateTimeTransformationChangedEvent.RemoveListener(this);
            _panelContext.PriceTransformationChangedEvent.RemoveListener(this);
        }

        private void UpdateVariableCrosshairPanelViewModel(ICrosshairPanelViewModel crosshairPanelViewModel)
        {
            // Asserts the view model is not null. A crosshair with no chart point yet, or a point
            // that has no pixel position, is left where it is.
            crosshairPanelViewModel.NotNull(nameof(crosshairPanelViewModel));

            if (crosshairPanelViewModel.ChartPoint == null)
            {
                return;
            }

            var chartPoint = crosshairPanelViewModel.ChartPoint.Value;
            // The chart point is mapped to pixels with the panel's current transformations,
            // clamped to the grid, and set on this crosshair's own view model.
            var nullablePixelCoordinates = _panelContext.GetPixelCoordinates(chartPoint);
            if (nullablePixelCoordinates != null)
            {
                crosshairPanelViewModel.SetDesiredChartPoint(nullablePixelCoordinates.Value.AdjustTo(_gridArea));
            }
        }

        public void Dispose()
        {
            // Releases the gesture and transformation subscriptions first, then the ones made in
            // the constructor.
            UnsubscribeFromInteractionsIfNeeded();

            _chartContext.UIThreadDataManager.AllDataSeriesChanged -= OnAllDataSeriesChanged;
            _crosshairToolPanelViewModel.Activated -= Activate;
            _crosshairToolPanelViewModel.Deactivated -= Deactivate;

            _crosshairToolPanelViewModel.MeasureActivated -= OnMeasureActivated;
        }
    }
}
