/*
 * Wraps another IYTransformation and shifts its pixel axis by a fixed offset, so pixel p here is
 * pixel p - offset in the wrapped mapping. PriceOnTop, PixelPrice and distance conversion pass
 * through unchanged, because a shift keeps the scale. PriceOnTop therefore sits at pixel offset
 * here. Example: with offset 10, pixel 30 gives the wrapped price at pixel 20.
 */
namespace Mobile.ViewModels.Chart
{
    public class YTransformationWithOffset : IYTransformation
    {
        private readonly double _offset;
        private readonly IYTransformation _yTransformation;

        public YTransformationWithOffset(IYTransformation yTransformation, double offset)
        {
            ChartPriceValidator.ValidateIsFinite(offset, nameof(offset));
            _yTransformation = yTransformation;
            _offset = offset;
        }

        public double PriceOnTop => _yTransformation.PriceOnTop;

        public double PixelPrice => _yTransformation.PixelPrice;


        public double GetPriceByPixel(double pixels)
        {
            ChartPriceValidator.ValidateIsFinite(pixels, nameof(pixels));

            double offsetAdjustedPixels = pixels - _offset;
            return _yTransformation.GetPriceByPixel(offsetAdjustedPixels);
        }

        public double GetPixelByPrice(double price)
        {
            ChartPriceValidator.ValidateIsFinite(price, nameof(price));

            return _yTransformation.GetPixelByPrice(price) + _offset;
        }

        public double GetPriceDistanceFromPixelDistance(double pixelDifference)
        {
            ChartPriceValidator.ValidateIsFinite(pixelDifference, nameof(pixelDifference));

            return _yTransformation.GetPriceDistanceFromPixelDistance(pixelDifference);
        }
    }
}
