/*
 * Animates a panel's Y transformation toward a target by running two slow-stop value animations,
 * one for the top price and one for the pixel price, and writing each interpolated YTransformation
 * into the shared panel context. AnimateTo first advances any running animation to its current
 * frame, then restarts from whatever the context holds. Before restarting, if Crosses reports that
 * the current and target views do not meet within the panel height, the current view is first
 * moved by price next to the target. OnAnimationFrame writes the interpolated value, or the target
 * itself once the end time passes, and then clears the started flag.
 */
using Core.Tools.Performance;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Extensions;
using Mobile.ViewModels.Chart.Panels;
using System;

namespace Mobile.ViewModels.Chart.Animations
{
    public class YTransformationAnimation
    {
        private readonly IPanelContext _panelContext;
        private readonly IPanelViewModel _panelViewModel;
        private readonly SlowStopAnimation _pixelPriceAnimation;
        private readonly SlowStopAnimation _priceOnTopAnimation;
        /// <summary>
        /// Start point of the current animation, reread from the context in StartAnimation after
        /// any shift.
        /// </summary>
        private IYTransformation _initial;
        /// <summary>
        /// Set by StartAnimation, cleared on completion or StopAnimation; decides whether AnimateTo
        /// first applies a catch-up frame.
        /// </summary>
        private bool _started;
        private DateTime _endTime;
        private IYTransformation _targetYTransformation;

        public YTransformationAnimation(IPanelViewModel panelViewModel)
        {
            _panelViewModel = panelViewModel;
            _panelContext = _panelViewModel.PanelContext;
            _priceOnTopAnimation = new SlowStopAnimation();
            _pixelPriceAnimation = new SlowStopAnimation();
            _initial = _panelContext.YTransformation;
        }

        /// <summary>
        /// Only clears the flag; the context keeps the last written transformation and the value
        /// animations are left as they are.
        /// </summary>
        public void StopAnimation()
        {
            _started = false;
        }

        private void OnAnimationFrame()
        {
            // Once the end time passes, the target object itself is stored rather than a rebuilt
            // YTransformation, and the animation counts as finished.
            if (DateTime.UtcNow >= _endTime && _targetYTransformation != null)
            {
                _panelContext.YTransformation = _targetYTransformation;
                _started = false;
                return;
            }

            // Both components were started together with the same span, so they advance in step.
            var priceOnTop = _priceOnTopAnimation.GetCurrentValue();
            var pixelPrice = _pixelPriceAnimation.GetCurrentValue();
            var yTransformation = new YTransformation(priceOnTop, pixelPrice);
            _panelContext.YTransformation = yTransformation;
        }

        public void AnimateTo(IYTransformation yTransformation, int animationTimeMilliseconds)
        {
            using var _ = SystemTrace.Measure();

            // Brings the context up to the running animation's present value, so the new animation
            // starts from there.
            if (_started)
            {
                OnAnimationFrame();
            }

            StartAnimation(yTransformation, animationTimeMilliseconds);
        }

        private void StartAnimation(IYTransformation targetYTransformation, int animationTimeMilliseconds)
        {
            using var _ = SystemTrace.Measure();

            // Must run before _initial is read, because it may replace the context's
            // transformation with a shifted one.
            MoveChartToVisibleAreaIfNeeded(targetYTransformation);
            _initial = _panelContext.YTransformation;

            var animationTimeSpan = TimeSpan.FromMilliseconds(animationTimeMilliseconds);
            // This end time comes from a separate clock read than the value animations' own
            // deadlines, so the two can differ slightly.
            _endTime = DateTime.UtcNow + animationTimeSpan;

            _priceOnTopAnimation.Start(_initial.PriceOnTop, targetYTransformation.PriceOnTop, animationTimeSpan);
            _pixelPriceAnimation.Start(_initial.PixelPrice, targetYTransformation.PixelPrice, animationTimeSpan);

            _targetYTransformation = targetYTransformation;
            _started = true;
        }

        private void MoveChartToVisibleAreaIfNeeded(IYTransformation targetYTransformation)
        {
            using var _ = SystemTrace.Measure();

            var yTransformation = _panelContext.YTransformation;
            var heightInPixels = _panelViewModel.SizeProvider.HeightInPixels;
            // When the two views already meet within the panel height, no shift is applied.
            if (yTransformation.Crosses(targetYTransformation, heightInPixels))
            {
                return;
            }

            var priceOnTop = yTransformation.PriceOnTop;
            var priceOnBottom = yTransformation.GetPriceByPixel(heightInPixels);
            var targetPriceOnBottom = targetYTransformation.GetPriceByPixel(heightInPixels);

            var targetPriceOnTop = targetYTransformation.PriceOnTop;
            // Target top below the current top: delta is the target top minus the current bottom,
            // e.g. 80 - 90 = -10.
            if (priceOnTop > targetPriceOnTop)
            {
                var delta = targetPriceOnTop - priceOnBottom;
                var newYTransformation = yTransformation.TryMoveByPrice(delta);

                _panelContext.YTransformation = newYTransformation;
            }
            else
            {
                // Otherwise delta is the target bottom minus the current top, e.g. target bottom
                // 120 and current top 100 give 20.
                var delta = targetPriceOnBottom - priceOnTop;
                var newYTransformation = yTransformation.TryMoveByPrice(delta);

                _panelContext.YTransformation = newYTransformation;
            }
        }
    }
}
