namespace Mobile.Views.Drawings
{
    /// <summary>
    /// Platform sizes of the chart's axes and price/time anchors, in device-independent units.
    /// </summary>
    public interface IChartDimensions
    {
        float XAxisHeightInDiu { get; }

        float YAxisWidthInDiu { get; }

        float AnchorVerticalPaddingInDiu { get; }

        float AnchorHorizontalPaddingInDiu { get; }

        float AnchorCornerRadiusInDiu { get; }

        float AnchorTopOffsetInDiu { get; }

        float AnchorLeftOffsetInDiu { get; }

        float AnchorTextSize { get; }

        int DashSizeCorrection { get; }
    }
}
