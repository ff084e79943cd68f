/*
 * Horizontal bar sizing in pixels: bar width, gap between bars, wick width, and total bar width.
 */
namespace Mobile.ViewModels.Chart
{
    public interface IZoomParameters
    {
        double BarWidthPixels { get; }

        double DistanceBetweenBarsPixels { get; }

        double WickWidthPixels { get; }

        double TotalBarWidthPixels { get; }
    }
}
