/*
 * Snaps a price to chart values within a given radius, or finds the closest snap point, which may
 * be null.
 */
namespace Mobile.ViewModels.Chart.Crosshair.Magnetic
{
#nullable enable
    public interface IMagneticPriceStrategy
    {
        double SnapPriceIfNeeded(ChartPoint point, double priceMagneticAreaRadius);

        ChartPoint? GetClosestSnapPoint(ChartPoint point);
    }
#nullable restore
}
