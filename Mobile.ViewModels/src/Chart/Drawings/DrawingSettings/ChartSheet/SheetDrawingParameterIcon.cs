/*
 * Lists the icons a sheet entry can report through its Icon property.
 */
namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet
{
    public enum SheetDrawingParameterIcon
    {
        /// <summary>
        /// Members have implicit values counting up from zero in declaration order, so inserting
        /// one in the middle shifts every later value, and anything that stores or compares those
        /// numbers would then see different icons.
        /// </summary>
        LineWidth,
        LineDash,
        Color,
        Infinity,
        Angle,
        Integer,
        Distance,
        CoordinateA,
        CoordinateB,
        CoordinateC,
        CoordinateHorizontalLine,
        CoordinateVerticalLine,
        CoordinateRectangleBottomLeft,
        CoordinateRectangleBottomRight,
        CoordinateRectangleTopLeft,
        CoordinateRectangleTopRight,
        CoordinateEllipseLeft,
        CoordinateEllipseTop,
        CoordinateEllipseRight,
        CoordinateEllipseBottom,
        Opacity,
        Price,
        Coordinate1,
        Coordinate2,
        Coordinate3,
        PitchforkAndrews,
        PitchforkSchiff,
        PitchforkModifiedSchiff,
        MagnetWeak,
        MagnetStrong,
        MagnetDisabled,
        Bold,
        Italic,
        TextColor,
        BorderColor,
        BackgroundColor,
    }
}
