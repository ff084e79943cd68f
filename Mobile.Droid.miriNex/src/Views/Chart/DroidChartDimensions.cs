using Core.Tools.Extensions;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.ViewModels.Extensions;
using Mobile.Views.Drawings;

namespace Mobile.Droid.miriNex.Views.Chart
{
    /// <summary>
    /// Singleton with the chart axis and anchor sizes in device-independent units (Diu).
    /// </summary>
    public sealed class DroidChartDimensions : IChartDimensions
    {
        public static readonly DroidChartDimensions Instance = new DroidChartDimensions();

        private DroidChartDimensions()
        {
        }

        /// <summary>
        /// Read from resources on first use and then cached. If Resources was null at that time, 0
        /// is cached for good.
        /// </summary>
        public float XAxisHeightInDiu => _xAxisHeightInDiu ??
                                         (_xAxisHeightInDiu = GetDimensionFromResourceInDiu(Resource.Dimension.xAxisHeight)).Value;

        /// <summary>
        /// Caches the y-axis width; the backing field has "Height" in its name but holds this
        /// width.
        /// </summary>
        public float YAxisWidthInDiu => _yAxisHeightInDiu ??
                                        (_yAxisHeightInDiu = GetDimensionFromResourceInDiu(Resource.Dimension.yAxisWidth)).Value;

        /// <summary>
        /// The anchor sizes are fixed constants, not resource values.
        /// </summary>
        public float AnchorVerticalPaddingInDiu => 3f;

        public float AnchorHorizontalPaddingInDiu => 2f;

        public float AnchorCornerRadiusInDiu => 5f;

        public float AnchorTopOffsetInDiu => 1f;

        public float AnchorLeftOffsetInDiu => 4f;

        public float AnchorTextSize => 10f;

        /// <summary>
        /// This is a correcting factor of the size of bar parts if they are too small (small time frames). Why is it needed? When bars are small, they usually become skewed or do not show parts - close price or high-low line and so on. We have found this constant empirically. If it was smaller, all of the problems described above would still be visible. This constant must be equal to or greater than two for our renderer, but it has more right value because of our height intervals implementation - computing them with Android Path is too slow (an order of magitude slower), so we denote a size of each bar part in some heights. E.g. body width for Point drawing mode is 1 height point.
        /// </summary>
        public int DashSizeCorrection => 4;

        private static float GetDimensionFromResourceInDiu(int resourceId)
        {
            // GetDimension returns pixels, which are then converted to Diu. A null Resources gives
            // 0.
            return (ApplicationContext.Instance.Resources?.GetDimension(resourceId) ?? 0f).ToDiu().ToFloat();
        }

        private float? _xAxisHeightInDiu;
        private float? _yAxisHeightInDiu;
    }
}
