using Android.Graphics;

namespace Mobile.Droid.miriNex.Views.Chart.Panels
{
    /// <summary>How a line is drawn on screen: its colour and its width in pixels.</summary>
    public readonly struct LineParameters
    {
        public LineParameters(Color color, float widthInPixels)
        {
            Color = color;
            WidthInPixels = widthInPixels;
        }

        public Color Color { get; }

        public float WidthInPixels { get; }
    }
}
