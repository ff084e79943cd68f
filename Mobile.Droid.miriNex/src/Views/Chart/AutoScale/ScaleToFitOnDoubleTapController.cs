/*
 * Watches touches on a Y axis and asks the panel view model to scale to fit when two finger lifts
 * come close enough in time. Dispose detaches it from the axis.
 */
using System;
using Android.Views;
using Mobile.Droid.miriNex.Views.Chart.Axes.Y;
using Mobile.ViewModels.Chart.Panels;

namespace Mobile.Droid.miriNex.Views.Chart.AutoScale
{
    /// <summary>A double tap on a panel's Y axis fits the panel's scale to the visible data again.</summary>
    public class ScaleToFitOnDoubleTapController : IDisposable
    {
        private const long DoubleTapTimeoutMillis = 300;
        private readonly IPanelViewModel _panelViewModel;
        private readonly YAxis _yAxis;
        private long _lastTapTime = long.MinValue;

        public ScaleToFitOnDoubleTapController(IPanelViewModel panelViewModel, YAxis yAxis)
        {
            _panelViewModel = panelViewModel;
            _yAxis = yAxis;
            _yAxis.Touch += OnTouch;
        }

        private void OnTouch(object sender, View.TouchEventArgs e)
        {
            // Only a finger lift counts as a tap; other touch actions pass through unhandled.
            if (e.Event?.ActionMasked != MotionEventActions.Up)
            {
                return;
            }

            var time = e.Event.EventTime;
            // EventTime is in milliseconds. Lifts at 1000 and 1250 give 250, within the 300 limit,
            // so the panel is fitted. Lifts at 1000 and 1400 give 400, so 1400 becomes the new
            // first tap.
            if (time - _lastTapTime <= DoubleTapTimeoutMillis)
            {
                _lastTapTime = long.MinValue;
                _panelViewModel.ScaleToFit();
                e.Handled = true;
                return;
            }

            _lastTapTime = time;
        }

        public void Dispose() => _yAxis.Touch -= OnTouch;
    }
}
