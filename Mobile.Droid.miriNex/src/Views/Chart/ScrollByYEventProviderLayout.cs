/*
 * A frame layout that decides when touches inside it are taken from its children and treated as a
 * vertical scroll, reporting deltas through Scrolled. On attach it creates a
 * ScrollYGestureListener tied to the shared IGestureCoordinator, which arbitrates one- and
 * two-finger gestures between controls, and installs it as the touch listener.
 * OnInterceptTouchEvent counts consecutive two-finger moves and backs off during pinches or when
 * another control owns two-finger gestures. An optional strip on the right edge limits where
 * one-finger moves are intercepted.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Tools.Application;
using Mobile.Droid.miriNex.Views.GestureRecognizers;
using Mobile.Droid.ViewModels.TestTools.UiTweakTools;
using Mobile.ViewModels.Chart.Services;
using AndroidView = Android.Views.View;

namespace Mobile.Droid.miriNex.Views.Chart
{
    [Register("mirinex.ScrollByYEventProviderLayout")]
    public sealed class ScrollByYEventProviderLayout : FrameLayout
    {
        public ScrollByYEventProviderLayout(Context context, IAttributeSet attrs = null)
            : base(context, attrs)
        {
            _gestureCoordinator = Resolver.Instance.Resolve<IGestureCoordinator>();
        }

        public event Action<float> Scrolled;

        public global::Android.Graphics.Rect ScrollableArea { get; set; }

        /// <summary>
        /// ScrollableArea is refreshed on every draw with the view's hit rectangle, which
        /// GetHitRect gives in parent coordinates.
        /// </summary>
        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);

            var rect = new global::Android.Graphics.Rect();
            GetHitRect(rect);

            ScrollableArea = rect;
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            _scrollYGestureListener = new ScrollYGestureListener(_gestureCoordinator);
            _scrollYGestureListener.Scrolled += InvokeScrolled;

            SetOnTouchListener(_scrollYGestureListener);
        }

        private void InvokeScrolled(float delta)
        {
            Scrolled?.Invoke(delta);
        }

        public override bool OnInterceptTouchEvent(MotionEvent ev)
        {
            if (ev == null)
            {
                return false;
            }

            var rect = new global::Android.Graphics.Rect();
            GetHitRect(rect);

            // Counts two-finger Move events in a row that have an unchanged pointer count; any
            // other event resets the count. With a threshold of 3, the third such move in a row
            // marks scrolling as in progress.
            if (ev.Action == MotionEventActions.Move &&
                _previousPointerCount == ev.PointerCount &&
                ev.PointerCount == 2)
            {
                _potentialScrollGesturesInARow++;
            }
            else
            {
                _potentialScrollGesturesInARow = 0;
            }
            var scrollingInProgress = _potentialScrollGesturesInARow >= UiTweakToolsViewModel.EventsInARowToStartScrolling;

            _previousPointerCount = ev.PointerCount;

            // Since && binds tighter than ||, this backs off when this listener holds no
            // two-finger capture and scrolling is not in progress, or whenever the event looks
            // like a pinch.
            var shouldBackOff =
                !_gestureCoordinator.IsCapturedForTwoFingerGesturesBy(_scrollYGestureListener) &&
                !scrollingInProgress ||
                ChartGestureUtils.IsPinching(ev);

            if (ev.PointerCount == 1)
            {
                // Lifting or cancelling a single finger releases this listener's one-finger
                // gesture and is never intercepted.
                if (ev.Action == MotionEventActions.Up || ev.Action == MotionEventActions.Cancel)
                {
                    _gestureCoordinator.StopOneFingerGesture(_scrollYGestureListener);
                    return false;
                }

                if (shouldBackOff)
                {
                    return false;
                }

                if (_gestureCoordinator.IsTwoFingerScrollOnDifferentControlsDetected)
                {
                    return false;
                }

                if (!_gestureCoordinator.TryPerformOneFingerGesture(_scrollYGestureListener))
                {
                    return false;
                }

                // With a zone set, only Move events at or right of rect.Right minus the width are
                // intercepted. For example, Right 1080 and width 120 give a threshold of 960.
                if (_touchableZoneFromRightSideWidth.HasValue)
                {
                    if (ev.Action == MotionEventActions.Move)
                    {
                        var x = ev.GetX();
                        var passingZone = _touchableZoneFromRightSideWidth.HasValue
                            ? (float?)rect.Right - _touchableZoneFromRightSideWidth.Value
                            : null;
                        return x >= passingZone;
                    }

                    return false;
                }

                // Without a zone, any one-finger Move that passed the checks above is intercepted.
                return ev.Action == MotionEventActions.Move;
            }

            // TryAcquireExclusiveTwoFingerGestures comes last, so it runs only when two pointers,
            // at least two history samples, a free or own capture and no back-off all hold.
            if (ev != null &&
                ev.PointerCount == 2 &&
                ev.HistorySize >= 2 &&
                _gestureCoordinator.IsFreeOrCapturedForTwoFingerGesturesBy(_scrollYGestureListener) &&
                !shouldBackOff &&
                _gestureCoordinator.TryAcquireExclusiveTwoFingerGestures(_scrollYGestureListener))
            {
                return true;
            }

            return false;
        }

        public void SetTouchableZoneWidthFromRightSide(float width)
        {
            _touchableZoneFromRightSideWidth = width;
        }

        protected override void OnDetachedFromWindow()
        {
            if (_scrollYGestureListener != null)
            {
                // The handler is detached here, and OnAttachedToWindow creates a fresh listener on
                // the next attach.
                _scrollYGestureListener.Scrolled -= InvokeScrolled;
            }

            base.OnDetachedFromWindow();
        }

        private ScrollYGestureListener _scrollYGestureListener;
        private float? _touchableZoneFromRightSideWidth;
        private readonly IGestureCoordinator _gestureCoordinator;
        private int _previousPointerCount;
        private int _potentialScrollGesturesInARow;
    }
}
