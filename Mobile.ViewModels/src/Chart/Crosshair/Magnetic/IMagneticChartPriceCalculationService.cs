/*
 * Returns a price for a chart point, given the panel's Y transformation.
 */
namespace Mobile.ViewModels.Chart.Crosshair.Magnetic
{
    public interface IMagneticChartPriceCalculationService
    {
        double Calculate(ChartPoint point, IYTransformation yTransformation);
    }
}
