/*
 * Keeps a panel's vertical price scale fitted to the visible data while the chart scrolls. The
 * constructor fits once, then subscribes to fling start and finish on the chart's fling effect and
 * to viewport changes. When a fling starts, the controller records the x position and timing and
 * animates the y transformation toward the scale-to-fit target over the fling duration. Viewport
 * changes during the fling re-aim that animation with the time left, and the fling finish stops
 * the animation and fits directly. Dispose must be called to detach the three event handlers.
 */
namespace Mobile.ViewModels.Chart.Controllers
{
    using System;
    using Core.Tools.Performance;
    using Mobile.Domain.TestInstrumentation;
    using Mobile.ViewModels.Chart.Animations;
    using Mobile.ViewModels.Chart.Context;
    using Mobile.ViewModels.Chart.Context.ViewPort;
    using Mobile.ViewModels.Chart.Extensions;
    using Mobile.ViewModels.Chart.Panels;
    using Mobile.ViewModels.Extensions;

    public class AutoScaleController : MemoryTrackingObject, IDisposable
    {
        private readonly IChartContext _chartContext;
        private readonly FlingEffect _flingEffect;
        private readonly IPanelViewModel _panelViewModel;
        private readonly IViewPort _viewPort;
        private readonly YTransformationAnimation _yTransformationAnimation;
        /// <summary>
        /// Set only by OnFlingStarted and cleared only by OnFlingFinished; it gates both the finish
        /// handler and the re-aiming in OnViewPortChanged.
        /// </summary>
        private bool _flingIsInProgress;
        private DateTime _flingStartedTime;
        private int _flingTimeMilliseconds;
        private ChartXCoordinate _xCoordinateBeforeFling;

        public AutoScaleController(IPanelViewModel panelViewModel)
        {
            _panelViewModel = panelViewModel;

            _chartContext = _panelViewModel.ChartContext;
            _viewPort = _chartContext.ViewPort;
            _flingEffect = _chartContext.FlingEffect;

            _flingEffect.FlingStarted += OnFlingStarted;
            _flingEffect.FlingFinished += OnFlingFinished;

            _viewPort.Changed += OnViewPortChanged;
            _yTransformationAnimation = new YTransformationAnimation(_panelViewModel);

            // Fit immediately so the panel starts scaled before any fling or viewport event
            // arrives.
            AutoScale();
        }

        ~AutoScaleController()
        {
        }

        private void OnFlingStarted(int flingTimeMilliseconds)
        {
            Log("OnFlingStarted");

            _flingIsInProgress = true;
            // Saved so OnFlingFinished can tell whether the fling actually moved the chart
            // horizontally.
            _xCoordinateBeforeFling = _chartContext.ViewPort.XCoordinate;
            _flingTimeMilliseconds = flingTimeMilliseconds;
            _flingStartedTime = DateTime.UtcNow;

            AutoScaleWithAnimation(flingTimeMilliseconds);
        }

        private void OnFlingFinished()
        {
            using (SystemTrace.Measure())
            {
                Log("OnFinished");

                // A finish with no matching start, or a second finish, does nothing.
                if (!_flingIsInProgress)
                {
                    return;
                }

                _flingIsInProgress = false;
                // Stop the eased animation first so it cannot overwrite the exact fit applied
                // below.
                _yTransformationAnimation.StopAnimation();
                IZoomParameters zoomParameters = _chartContext.ZoomParameters;
                double pixelDistance = _viewPort.XCoordinate.GetPixelDistance(_xCoordinateBeforeFling, zoomParameters);

                // A distance of zero or less skips the final fit and keeps the current scale.
                if (pixelDistance > 0)
                {
                    AutoScale();
                }
            }
        }

        private void OnViewPortChanged(ViewPortFields viewPortFields)
        {
            using (SystemTrace.Measure())
            {
                // && binds tighter than ||, so this re-aims during this panel's own fling, or when
                // the chart shares one scale and a different panel is the one scrolling.
                if (_flingIsInProgress ||
                    _panelViewModel.ScaleMode == ScaleMode.CommonForChart && IsAnotherPanelScrolling())
                {
                    // The target is re-aimed to finish when the fling does; for example, an 800 ms
                    // fling that started 300 ms ago leaves 500 ms.
                    int animationTimeMilliseconds = _flingTimeMilliseconds - (int)(DateTime.UtcNow - _flingStartedTime).TotalMilliseconds;
                    AutoScaleWithAnimation(animationTimeMilliseconds);
                }
            }
        }

        private bool IsAnotherPanelScrolling()
        {
            ScrollState scrollState = _chartContext.ScrollState;

            return scrollState.ScrollingPanelContext != null && scrollState.ScrollingPanelContext != _panelViewModel.PanelContext;
        }

        private IYTransformation GetYTransformation()
        {
            return _panelViewModel.GetYTransformationForScaleToFit();
        }

        private void AutoScaleWithAnimation(int animationTimeMilliseconds)
        {
            using (SystemTrace.Measure())
            {
                IYTransformation yTransformation = GetYTransformation();

                // With no scale-to-fit target available, the running animation keeps its current
                // target.
                if (yTransformation == null)
                {
                    return;
                }

                _yTransformationAnimation.AnimateTo(yTransformation, animationTimeMilliseconds);
            }
        }

        private void AutoScale()
        {
            Log("AutoScale");

            _panelViewModel.ScaleToFit();
        }

        private void Log(string message)
        {
            _panelViewModel.GetPrefixForLogs();
        }

        public void Dispose()
        {
            _flingEffect.FlingStarted -= OnFlingStarted;
            _flingEffect.FlingFinished -= OnFlingFinished;

            _viewPort.Changed -= OnViewPortChanged;
        }
    }
}
