/*
 * Turns a touch on any resize area into a panel height. Down records the finger's screen Y, the
 * panel height and the chart height. Move adds the finger's travel to the starting height and
 * gives the result, as a fraction of the chart height, to the view model. Up or Cancel ends the
 * resize. The view model's IsPanelResizingInProgress is the shared flag: it gates Move and makes
 * the end run only once. Dispose detaches the handler from every area and ends any drag still in
 * progress.
 */
using System;
using Android.Views;
using Core.Tools.System;
using Mobile.ViewModels.Chart.Panels;

namespace Mobile.Droid.miriNex.Views.Chart.Panels.Resizing
{
    /// <summary>
    /// Resizes a panel with a vertical drag that starts on one of its resize areas: the panel's new
    /// height goes to the view model as a fraction of the chart's height while the drag lasts.
    /// </summary>
    public class PanelResizeWithDragGestureController : IDisposable
    {
        private readonly View _panel;
        private readonly IPanelViewModel _panelViewModel;
        private readonly View[] _resizeAreas;
        private readonly SeparatorHighlight _separatorHighlight;
        /// <summary>
        /// Start values are captured at Down, so every Move measures from the same origin rather
        /// than adding up small steps.
        /// </summary>
        private float _startRawY;
        private int _startHeight;
        private int _chartHeight;

        public PanelResizeWithDragGestureController(View panel, View separator, Func<Argb> separatorColor,
            IPanelViewModel panelViewModel, params View[] resizeAreas)
        {
            _panel = panel;
            _panelViewModel = panelViewModel;
            _resizeAreas = resizeAreas;
            _separatorHighlight = new SeparatorHighlight(separator, separatorColor);
            foreach (var area in _resizeAreas)
            {
                area.Touch += OnTouch;
            }
        }

        private void OnTouch(object sender, View.TouchEventArgs e)
        {
            var motion = e.Event;
            switch (motion?.ActionMasked)
            {
                case MotionEventActions.Down:
                    // Screen coordinates measure the travel independently of the area's own
                    // position, which can shift while the panel is resized.
                    _startRawY = motion.RawY;
                    _startHeight = _panel.Height;
                    _chartHeight = ChartHeight();
                    _panelViewModel.IsPanelResizingInProgress = true;
                    _separatorHighlight.Press();
                    break;
                // Moves without a preceding Down, or while the chart height is zero, are ignored.
                // The zero check also keeps the division below finite.
                case MotionEventActions.Move when _panelViewModel.IsPanelResizingInProgress && _chartHeight > 0:
                    // Example: a start height of 300, a finger 60 px lower and a chart of 1200
                    // give 360 / 1200 = 0.3. Dragging up past the panel's top clamps the height at
                    // 0.
                    var height = Math.Max(0, _startHeight + motion.RawY - _startRawY);
                    _panelViewModel.TrySetHeightPercentageDuringResizing((decimal)(height / _chartHeight));
                    break;
                case MotionEventActions.Up:
                case MotionEventActions.Cancel:
                    EndResizing();
                    break;
            }
        }

        /// <summary>The height of the chart the panel is in, which panel heights are fractions of.</summary>
        private int ChartHeight()
        {
            // Walks up the parents to the nearest ChartView. If the panel is not inside one, the
            // root view's height is used instead.
            for (var view = _panel.Parent as View; view != null; view = view.Parent as View)
            {
                if (view is ChartView)
                {
                    return view.Height;
                }
            }

            return _panel.RootView.Height;
        }

        private void EndResizing()
        {
            // This guard means a Cancel after Up, or a Dispose with no drag in progress, does not
            // release the highlight a second time.
            if (!_panelViewModel.IsPanelResizingInProgress)
            {
                return;
            }

            _panelViewModel.IsPanelResizingInProgress = false;
            _separatorHighlight.Release();
        }

        public void Dispose()
        {
            foreach (var area in _resizeAreas)
            {
                area.Touch -= OnTouch;
            }

            // Ending the resize here clears the view model's flag if the controller is disposed
            // during a drag.
            EndResizing();
        }
    }
}
