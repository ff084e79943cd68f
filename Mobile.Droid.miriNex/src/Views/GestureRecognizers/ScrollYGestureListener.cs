using System;
using Android.Views;
using Mobile.ViewModels.Chart.Services;

namespace Mobile.Droid.miriNex.Views.GestureRecognizers
{
    /// <summary>
    /// Turns vertical finger moves into scroll distances: a finger moving up by 10 pixels reports 10.
    /// When the fingers lift or the touch is cancelled it gives the gestures it holds back to the
    /// coordinator.
    /// </summary>
    public sealed class ScrollYGestureListener : Java.Lang.Object, View.IOnTouchListener
    {
        private readonly IGestureCoordinator _gestureCoordinator;
        private float? _lastY;

        public ScrollYGestureListener(IGestureCoordinator gestureCoordinator)
        {
            _gestureCoordinator = gestureCoordinator;
        }

        public event Action<float> Scrolled;

        public bool OnTouch(View v, MotionEvent e)
        {
            switch (e.ActionMasked)
            {
                case MotionEventActions.Down:
                    _lastY = e.RawY;
                    return true;
                case MotionEventActions.Move:
                    if (_lastY.HasValue)
                    {
                        Scrolled?.Invoke(_lastY.Value - e.RawY);
                    }

                    _lastY = e.RawY;
                    return true;
                case MotionEventActions.Up:
                case MotionEventActions.Cancel:
                    _lastY = null;
                    _gestureCoordinator.StopOneFingerGesture(this);
                    _gestureCoordinator.ReleaseExclusiveForTwoFingerGestures(this);
                    return true;
                default:
                    return false;
            }
        }
    }
}
