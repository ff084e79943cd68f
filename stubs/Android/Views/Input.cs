// Stand-in for the Android API: Android.Views touch input (MotionEvent, GestureDetector) and window types
// (Window, SoftInput, GravityFlags).
using System;
using Android.Content;

namespace Android.Views
{
    public enum MotionEventActions
    {
        Down = 0,
        Up = 1,
        Move = 2,
        Cancel = 3,
        Outside = 4,
        PointerDown = 5,
        PointerUp = 6,
        Pointer2Down = 261,
        Pointer2Up = 262,
        Pointer3Down = 517,
        Pointer3Up = 518,
        Mask = 255
    }

    public sealed class MotionEvent : Java.Lang.Object
    {
        private readonly float _x;
        private readonly float _y;

        private MotionEvent(long downTime, long eventTime, MotionEventActions action, float x, float y)
        {
            DownTime = downTime;
            EventTime = eventTime;
            Action = action;
            _x = x;
            _y = y;
        }

        public MotionEventActions Action { get; }

        public MotionEventActions ActionMasked => Action & MotionEventActions.Mask;

        public long DownTime { get; }

        public long EventTime { get; }

        /// <summary>One finger: the host types taps, not gestures.</summary>
        public int PointerCount => 1;

        public int HistorySize => 0;

        public float RawX => _x;

        public float RawY => _y;

        public float GetX() => _x;

        public float GetY() => _y;

        /// <summary>The position of a finger by its index; the host has the one finger.</summary>
        public float GetX(int pointerIndex) => pointerIndex == 0 ? _x : throw new ArgumentOutOfRangeException(nameof(pointerIndex));

        public float GetY(int pointerIndex) => pointerIndex == 0 ? _y : throw new ArgumentOutOfRangeException(nameof(pointerIndex));

        /// <summary>Earlier positions batched into this move; the host sends none.</summary>
        public float GetHistoricalX(int pointerIndex, int pos) => throw new ArgumentOutOfRangeException(nameof(pos));

        public float GetHistoricalY(int pointerIndex, int pos) => throw new ArgumentOutOfRangeException(nameof(pos));

        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, int metaState) =>
            new MotionEvent(downTime, eventTime, action, x, y);
    }

    public class GestureDetector : Java.Lang.Object
    {
        private readonly IOnGestureListener _listener;
        private MotionEvent _down;

        public GestureDetector(Context context, IOnGestureListener listener)
        {
            _listener = listener;
        }

        /// <summary>Reports down and single taps; a move after a down is a scroll.</summary>
        public bool OnTouchEvent(MotionEvent e)
        {
            switch (e.ActionMasked)
            {
                case MotionEventActions.Down:
                    _down = e;
                    return _listener.OnDown(e);
                case MotionEventActions.Move:
                    // Distances run from the down point, so they grow over a drag; Android gives
                    // the distance since the previous scroll call and starts scrolling only past
                    // the touch slop.
                    return _down != null && _listener.OnScroll(_down, e, _down.GetX() - e.GetX(), _down.GetY() - e.GetY());
                case MotionEventActions.Up:
                    // A tap is reported even after the finger has moved; Android calls
                    // OnSingleTapUp only when the finger stayed within the tap region.
                    var tapped = _down != null && _listener.OnSingleTapUp(e);
                    _down = null;
                    return tapped;
                default:
                    _down = null;
                    return false;
            }
        }

        public interface IOnGestureListener : Android.Runtime.IJavaObject
        {
            bool OnDown(MotionEvent e);

            bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY);

            void OnLongPress(MotionEvent e);

            bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY);

            void OnShowPress(MotionEvent e);

            bool OnSingleTapUp(MotionEvent e);
        }

        public class SimpleOnGestureListener : Java.Lang.Object, IOnGestureListener
        {
            public virtual bool OnDown(MotionEvent e) => false;

            public virtual bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY) => false;

            public virtual void OnLongPress(MotionEvent e)
            {
            }

            public virtual bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY) => false;

            public virtual void OnShowPress(MotionEvent e)
            {
            }

            public virtual bool OnSingleTapUp(MotionEvent e) => false;
        }
    }

    [Flags]
    public enum GravityFlags
    {
        NoGravity = 0,
        CenterHorizontal = 1,
        Left = 3,
        Right = 5,
        CenterVertical = 16,
        Center = 17,
        Top = 48,
        Bottom = 80,
        Start = 8388611,
        End = 8388613
    }

    [Flags]
    public enum SoftInput
    {
        AdjustUnspecified = 0,
        AdjustResize = 16,
        AdjustPan = 32,
        AdjustNothing = 48
    }

    /// <summary>
    /// An activity's window: its decor view holds the content view. As a device's view root does, it lays the decor
    /// view out at the screen's size once a view in it asks for a layout (a pass on the UI thread for all requests
    /// made before it).
    /// </summary>
    public class Window : Java.Lang.Object
    {
        private bool _layoutPending;

        internal Window(Context context)
        {
            DecorView = new Android.Widget.FrameLayout(context) { RootLayoutRequested = RequestLayout };
        }

        public View DecorView { get; }

        private void RequestLayout()
        {
            if (_layoutPending)
            {
                return;
            }

            _layoutPending = true;
            new Android.OS.Handler(Android.OS.Looper.MainLooper).Post(() =>
            {
                _layoutPending = false;
                var screen = Android.Content.Res.Resources.System.DisplayMetrics;
                DecorView.Measure(View.MeasureSpec.MakeMeasureSpec(screen.WidthPixels, MeasureSpecMode.Exactly),
                                  View.MeasureSpec.MakeMeasureSpec(screen.HeightPixels, MeasureSpecMode.Exactly));
                DecorView.Layout(0, 0, screen.WidthPixels, screen.HeightPixels);
            });
        }

        public SoftInput SoftInputMode { get; private set; }

        /// <summary>
        /// Only stored; on Android the mode also decides whether the window resizes or pans when
        /// the keyboard shows.
        /// </summary>
        public void SetSoftInputMode(SoftInput mode) => SoftInputMode = mode;
    }
}
