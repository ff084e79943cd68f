using Android.Views;

namespace Mobile.Droid.miriNex.Views.Chart
{
    /// <summary>
    /// Tells a two-finger move apart: both fingers moving the same way is a scroll, moving against
    /// each other (apart or together) is a pinch. The move of each finger is taken from the event's
    /// last historical position to its current one.
    /// </summary>
    public static class ChartGestureUtils
    {
        public static bool IsScrolling(MotionEvent ev) => TryGetMoves(ev, out var first, out var second) && Dot(first, second) > 0;

        public static bool IsPinching(MotionEvent ev) => TryGetMoves(ev, out var first, out var second) && Dot(first, second) < 0;

        private static bool TryGetMoves(MotionEvent ev, out (float x, float y) first, out (float x, float y) second)
        {
            first = second = default;
            if (ev == null || ev.PointerCount < 2 || ev.HistorySize == 0)
            {
                return false;
            }

            var last = ev.HistorySize - 1;
            first = (ev.GetX(0) - ev.GetHistoricalX(0, last), ev.GetY(0) - ev.GetHistoricalY(0, last));
            second = (ev.GetX(1) - ev.GetHistoricalX(1, last), ev.GetY(1) - ev.GetHistoricalY(1, last));
            return true;
        }

        private static float Dot((float x, float y) a, (float x, float y) b) => a.x * b.x + a.y * b.y;
    }
}
