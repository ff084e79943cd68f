/*
 * Runs a fling as a frame loop on the choreographer. OnFling stores the horizontal speed and posts
 * OnFrame. Each frame moves the panel's viewport by speed times elapsed time, lowers the speed and
 * posts itself again. A new touch, a position the view model refuses, a speed under StopVelocity,
 * or Dispose all end the loop through StopFling.
 */
using System;
using Android.Views;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.Droid.miriNex.Views.Chart.Panels;
using Mobile.ViewModels.Chart.Extensions;
using Mobile.ViewModels.Chart.Panels;

namespace Mobile.Droid.miriNex.Views.Chart.Scroll
{
    /// <summary>
    /// Lets the chart run on after a fling: each frame it moves by the fling speed, which friction
    /// lowers until the chart stops, reaches its end, or a finger touches it again.
    /// </summary>
    public class ScrollListener : GestureDetector.SimpleOnGestureListener
    {
        /// <summary>Share of the speed kept after one second.</summary>
        private const double FrictionPerSecond = 0.05;

        /// <summary>Pixels per second below which the chart stops.</summary>
        private const double StopVelocity = 50;

        private readonly IPanelViewModel _panelViewModel;
        private readonly IChoreographer _choreographer;
        private readonly Action<long> _onFrame;
        private double _velocityX;
        private long _lastFrameTimeNanos;

        public ScrollListener(IGridArea gridArea, IPanelViewModel panelViewModel, IChoreographer choreographer)
        {
            _panelViewModel = panelViewModel;
            _choreographer = choreographer;
            // The delegate is cached so that posting and removing always pass the very same
            // delegate instance.
            _onFrame = OnFrame;
        }

        public override bool OnDown(MotionEvent e)
        {
            StopFling();
            // Any new touch stops a running fling. Returning false leaves the touch unclaimed by
            // this listener.
            return false;
        }

        public override bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY)
        {
            StopFling();
            _velocityX = velocityX;
            // Zero marks the first frame, which only records its time because there is no elapsed
            // interval yet.
            _lastFrameTimeNanos = 0;
            _choreographer.PostFrameCallback(_onFrame);
            return true;
        }

        private void OnFrame(long frameTimeNanos)
        {
            if (_lastFrameTimeNanos != 0)
            {
                // Nanoseconds become seconds; for example, a 16,666,667 ns frame gives about
                // 0.0167 s.
                var seconds = (frameTimeNanos - _lastFrameTimeNanos) / 1e9;
                var chartContext = _panelViewModel.PanelContext.ChartContext;
                // This frame's travel in pixels, converted to a new X position at the current
                // zoom. For example, 2000 px/s over 0.0167 s is about 33 px.
                var position = chartContext.ViewPort.XCoordinate.MoveByPixels(_velocityX * seconds, chartContext.ZoomParameters);
                // When the view model does not accept the new position, as at the end of the
                // chart, the fling stops.
                if (!_panelViewModel.ChangePosition(position, CoercionMode.Default))
                {
                    StopFling();
                    return;
                }

                // Friction depends on elapsed time, not on the number of frames: 0.05^seconds
                // keeps 5% of the speed after a full second and about 95% after a 0.0167 s frame.
                // The decay is therefore the same at any frame rate.
                _velocityX *= Math.Pow(FrictionPerSecond, seconds);
            }

            _lastFrameTimeNanos = frameTimeNanos;
            // This check also runs on the first frame, so a fling slower than 50 px/s stops before
            // it moves the chart.
            if (Math.Abs(_velocityX) < StopVelocity)
            {
                StopFling();
                return;
            }

            _choreographer.PostFrameCallback(_onFrame);
        }

        private void StopFling()
        {
            _velocityX = 0;
            _choreographer.RemoveFrameCallback(_onFrame);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                StopFling();
            }

            base.Dispose(disposing);
        }
    }
}
