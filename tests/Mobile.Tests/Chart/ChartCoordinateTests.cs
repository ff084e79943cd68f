/*
 * Checks the chart's vertical mapping between price and pixel, and how zoom sizes bars and then
 * snaps them to whole pixels.
 */
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Services;
using Xunit;

namespace Mobile.Tests.Chart
{
    public class ChartCoordinateTests
    {
        private readonly YTransformationCalculationService _service = new YTransformationCalculationService();

        [Fact]
        public void Price_to_pixel_and_back_returns_the_price()
        {
            var transformation = _service.Calculate(new MinMax(1.1000, 1.2000), 500, 20, 10);

            foreach (var price in new[] { 1.1000, 1.1234, 1.2000 })
            {
                // The round trip must match the price to 9 decimal places at both ends of the
                // range and in between.
                Assert.Equal(price, transformation.GetPriceByPixel(transformation.GetPixelByPrice(price)), 9);
            }
        }

        [Fact]
        public void Visible_range_fits_between_the_offsets_with_higher_prices_above()
        {
            var transformation = _service.Calculate(new MinMax(100, 200), 500, 20, 10);

            var top = transformation.GetPixelByPrice(200);
            var bottom = transformation.GetPixelByPrice(100);
            // Pixel Y grows downward, so the higher price gets the smaller pixel value.
            Assert.True(top < bottom);
            Assert.InRange(top, 20, 30);
            Assert.InRange(bottom, 480, 490);
        }

        [Fact]
        public void A_flat_range_still_gives_a_usable_scale()
        {
            // Minimum equals maximum, yet the scale must still have a positive PixelPrice and
            // place 50 inside the 100-pixel range.
            var transformation = YTransformationFactory.Create(50, 50, 100);

            Assert.True(transformation.PixelPrice > 0);
            Assert.InRange(transformation.GetPixelByPrice(50), 0, 100);
        }

        [Fact]
        public void Zoom_scales_bars_and_gaps_and_snaps_to_whole_pixels()
        {
            var zoomService = new ZoomService();

            // A factor of 1.26 scales the bar from 10 to 12.6 and the gap from 4 to 5.04, while
            // the wick of 1 stays 1.
            var scaled = zoomService.Scale(new ZoomParameters(10, 4, 1), 1.26);
            var snapped = zoomService.SnapToPixels(scaled);

            Assert.Equal(12.6, scaled.BarWidthPixels, 9);
            Assert.Equal(1, scaled.WickWidthPixels);
            // Snapping rounds 12.6 to 13 and 5.04 to 5.
            Assert.Equal(13, snapped.BarWidthPixels);
            Assert.Equal(5, snapped.DistanceBetweenBarsPixels);
            // A bar of 0.2 snaps up to 1 pixel rather than down to 0.
            Assert.Equal(1, zoomService.SnapToPixels(new ZoomParameters(0.2, 0, 0.2)).BarWidthPixels);
        }
    }
}
