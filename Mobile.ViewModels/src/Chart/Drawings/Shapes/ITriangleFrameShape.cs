/*
 * Triangle frame shape with three settable pixel points, line parameters and an opacity
 * percentage; its points are named PixelACoordinates and so on, unlike the APixelCoordinates
 * pattern of the rectangle and ellipse shapes.
 */
using Core.Binding.Binders.Wpf.FrameworkElementAdapterProperty;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.Domain.Chart;

namespace Mobile.ViewModels.Chart.Drawings.Shapes
{
    public interface ITriangleFrameShape : IFrameShape
    {
        PixelCoordinates PixelACoordinates { get; set; }
        PixelCoordinates PixelBCoordinates { get; set; }
        PixelCoordinates PixelCCoordinates { get; set; }
        LineParameters LineParameters { get; set; }
        int OpacityPercent { get; set; }
    }
}
