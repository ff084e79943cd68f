/*
 * Derives a price delta from a panel's Y transformation, the kind of value SnapPriceIfNeeded takes
 * as its radius.
 */
namespace Mobile.ViewModels.Chart.Crosshair.Magnetic
{
    public interface IPriceMagneticAreaCalculationService
    {
        double GetPriceDelta(IYTransformation yTransformation);
    }
}
