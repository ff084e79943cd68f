namespace Mobile.Droid.miriNex
{
    /// <summary>Converts between screen pixels and device-independent units by the screen's density.</summary>
    public static class DensityExtensions
    {
        private static float Density => Android.App.Application.Context?.Resources?.DisplayMetrics?.Density ?? 1f;

        public static double ToDiu(this float pixels) => pixels / Density;

        public static double ToPixels(this int diu) => diu * Density;
    }
}
