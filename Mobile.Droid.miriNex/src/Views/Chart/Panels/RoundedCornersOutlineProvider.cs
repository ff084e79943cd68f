using Android.Graphics;
using Android.Views;

namespace Mobile.Droid.miriNex.Views.Chart.Panels
{
    /// <summary>Outlines the view as its bounds with corners rounded by a radius in device-independent units.</summary>
    public class RoundedCornersOutlineProvider : ViewOutlineProvider
    {
        private readonly int _radius;

        public RoundedCornersOutlineProvider(int radius)
        {
            _radius = radius;
        }

        public override void GetOutline(View view, Outline outline)
        {
            outline.SetRoundRect(0, 0, view.Width, view.Height, (float)_radius.ToPixels());
        }
    }
}
