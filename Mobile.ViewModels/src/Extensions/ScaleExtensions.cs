namespace Mobile.ViewModels.Extensions
{
    /// <summary>
    /// Converts between device-independent units and screen pixels; the platform sets Scale to the
    /// screen's density at start.
    /// </summary>
    public static class ScaleExtensions
    {
        public static double Scale { get; set; } = 1d;

        public static double ToPixels(this double diu)
        {
            return diu * Scale;
        }

        public static double ToDiu(this double pixels)
        {
            return pixels / Scale;
        }
    }
}
