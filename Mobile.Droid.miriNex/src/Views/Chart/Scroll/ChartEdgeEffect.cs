using Android.Views;

namespace Mobile.Droid.miriNex.Views.Chart.Scroll
{
    /// <summary>
    /// How far a drag has pulled the chart past its first or last bar, and on which side; the grid
    /// area it belongs to is redrawn on every change.
    /// </summary>
    public class ChartEdgeEffect
    {
        private readonly View _view;

        public ChartEdgeEffect(View view)
        {
            _view = view;
        }

        /// <summary>Pixels past the edge; zero when the chart is not pulled.</summary>
        public double OverScrollDistance { get; private set; }

        public OverScrollSide Side { get; private set; }

        public void SetOverScroll(double distance, OverScrollSide side)
        {
            OverScrollDistance = distance;
            Side = side;
            _view.Invalidate();
        }

        public void ReleaseOverScroll()
        {
            if (OverScrollDistance == 0)
            {
                return;
            }

            OverScrollDistance = 0;
            _view.Invalidate();
        }
    }
}
