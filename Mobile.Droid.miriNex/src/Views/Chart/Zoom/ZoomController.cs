/*
 * Handles two-finger pinches on the grid area. The horizontal distance between the first two
 * pointers is compared with its value at the previous event, and the zoom service rescales the
 * chart context's zoom parameters by the ratio. _lastSpan carries that distance from one event to
 * the next; zero means no pinch is being measured.
 */
using System;
using Android.Views;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Panels;
using Mobile.ViewModels.Chart.Services;

namespace Mobile.Droid.miriNex.Views.Chart.Zoom
{
    /// <summary>
    /// Pinch zoom on a grid area: the bar width of the chart follows the change of the distance
    /// between two fingers; when the pinch ends the zoom is snapped to whole pixels.
    /// </summary>
    public class ZoomController : IDisposable
    {
        private readonly View _gridArea;
        private readonly IChartContext _chartContext;
        private readonly IZoomService _zoomService;
        private float _lastSpan;

        public ZoomController(View gridArea, IPanelViewModel panelViewModel, IZoomService zoomService)
        {
            _gridArea = gridArea;
            _chartContext = panelViewModel.ChartContext;
            _zoomService = zoomService;
            _gridArea.Touch += OnTouch;
        }

        private void OnTouch(object sender, View.TouchEventArgs e)
        {
            var motion = e.Event;
            // With fewer than two fingers the span is reset, so the next pinch starts fresh, and
            // single-touch events are left unhandled.
            if (motion == null || motion.PointerCount < 2)
            {
                _lastSpan = 0;
                return;
            }

            var span = Math.Abs(motion.GetX(0) - motion.GetX(1));
            switch (motion.ActionMasked)
            {
                case MotionEventActions.PointerDown:
                    _lastSpan = span;
                    break;
                // A zero span on either side would make the ratio zero or infinite, so such moves
                // are skipped.
                case MotionEventActions.Move when _lastSpan > 0 && span > 0:
                    // Example: fingers moving from 200 to 220 px apart scale the zoom by 1.1. Only
                    // these pinch moves are marked as handled.
                    _chartContext.ZoomParameters = _zoomService.Scale(_chartContext.ZoomParameters, span / _lastSpan);
                    _lastSpan = span;
                    e.Handled = true;
                    break;
                case MotionEventActions.PointerUp:
                    // Lifting one of the fingers ends the pinch, and the zoom is then snapped to
                    // whole pixels.
                    _chartContext.ZoomParameters = _zoomService.SnapToPixels(_chartContext.ZoomParameters);
                    _lastSpan = 0;
                    break;
            }
        }

        public void Dispose() => _gridArea.Touch -= OnTouch;
    }
}
