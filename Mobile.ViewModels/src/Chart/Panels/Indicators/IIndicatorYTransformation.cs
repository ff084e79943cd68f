/*
 * Init takes a source MinMax and a target MinMax. GetPixelByPrice turns a price into a pixel
 * position.
 */
namespace Mobile.ViewModels.Chart.Panels.Indicators
{
    public interface IIndicatorYTransformation
    {
        void Init(MinMax sourceMinMax, MinMax targetMinMax);
        double GetPixelByPrice(double price);
    }
}
