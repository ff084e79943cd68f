/*
 * Turns a fixed radius of 20 pixels into a price distance through the given y transformation; one
 * shared instance serves every chart.
 */
namespace Mobile.ViewModels.Chart.Crosshair.Magnetic
{
    using Core.Container.Attributes;

    [Export("Chart", typeof (IPriceMagneticAreaCalculationService), InstanceKind.Singleton)]
    public class PriceMagneticAreaCalculationService : IPriceMagneticAreaCalculationService
    {
        private const int MagneticAreaRadiusInPixel = 20;

        public double GetPriceDelta(IYTransformation yTransformation)
        {
            return yTransformation.GetPriceDistanceFromPixelDistance(MagneticAreaRadiusInPixel);
        }
    }
}
