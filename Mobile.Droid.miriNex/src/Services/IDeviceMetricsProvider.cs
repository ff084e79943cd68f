namespace Mobile.Droid.miriNex.Services
{
    /// <summary>The screen size, in device-independent units and in pixels.</summary>
    public interface IDeviceMetricsProvider
    {
        double Width { get; }

        double Height { get; }

        int WidthPixels { get; }

        int HeightPixels { get; }
    }
}
