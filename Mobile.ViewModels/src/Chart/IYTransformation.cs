/*
 * Two-way price and pixel mapping for a panel, with PriceOnTop and PixelPrice as its parameters
 * and a conversion from pixel distance to price distance.
 */
namespace Mobile.ViewModels.Chart
{
    public interface IYTransformation
    {
        double PriceOnTop { get; }

        double PixelPrice { get; }

        double GetPriceByPixel(double pixels);

        double GetPixelByPrice(double price);

        double GetPriceDistanceFromPixelDistance(double pixelDifference);
    }
}
