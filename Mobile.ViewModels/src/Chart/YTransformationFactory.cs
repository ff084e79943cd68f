/*
 * Builds a YTransformation that fits a min..max price range into a panel height. Create first
 * builds a plain transformation, then builds it again with the range widened by paddingCoefficient
 * pixels' worth of price on each side. When all three inputs are zero it returns the default 1/1
 * transformation.
 */
using System.Diagnostics;

namespace Mobile.ViewModels.Chart
{
    public static class YTransformationFactory
    {
        private static YTransformation CreateInternal(double min, double max, double height)
        {
            var pixelPrice = GetPixelPrice(min, max, height);

            // A zero pixel price, as when min equals max, is widened and retried: max 0 becomes
            // -1..1, and a positive max v becomes 0..2v, a negative one 2v..0. Example: min and
            // max 5 with height 100 become 0..10, a pixel price of 0.1.
            if (pixelPrice == 0d)
            {
                if (max == 0d)
                {
                    return CreateInternal(-1, 1, height);
                }

                var doubleValue = max * 2;

                if (doubleValue > 0)
                {
                    return CreateInternal(0d, doubleValue, height);
                }

                return CreateInternal(doubleValue, 0d, height);
            }

            return new YTransformation(max, pixelPrice);
        }

        /// <summary>
        /// Создать YTransformation
        /// </summary>
        /// <param name="min">Минимальное значение цены на видимой области панели</param>
        /// <param name="max">Максимальное значение на видимой области панели</param>
        /// <param name="height">Высота панели</param>
        /// <param name="paddingCoefficient">Коэффициент паддинга для того, чтобы свечка не прилипала к краю панели</param>
        public static YTransformation Create(double min, double max, double height, int paddingCoefficient = 2)
        {
            if (min == 0 && max == 0 && height == 0)
            {
                return YTransformation.Default();
            }

            var yTransformation = CreateInternal(min, max, height);

            if (paddingCoefficient == 0)
            {
                return yTransformation;
            }

            // Example: min 100, max 110 and height 100 give a pixel price of 0.1. Padding 2 widens
            // the range to 99.8..110.2, which gives top 110.2 and a pixel price of 0.104.
            return CreateInternal(
                min - paddingCoefficient * yTransformation.PixelPrice,
                max + paddingCoefficient * yTransformation.PixelPrice,
                height);
        }

        private static double GetPixelPrice(double minY, double maxY, double height)
        {
            double diff = maxY - minY;

            // Debug.Assert is compiled only into debug builds. In release builds, min above max
            // yields a negative pixel price.
            Debug.Assert(diff >= 0, $"{nameof(GetPixelPrice)}");

            return diff / height;
        }
    }
}
