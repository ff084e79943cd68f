/*
 * Rectangle frame shape given by two pixel points A and C, line parameters and an opacity
 * percentage, the same members IEllipseFrameShape declares but as a separate type.
 */
using Core.Binding.Binders.Wpf.FrameworkElementAdapterProperty;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.Domain.Chart;

namespace Mobile.ViewModels.Chart.Drawings.Shapes
{
    public interface IRectangleFrameShape : IFrameShape
    {
        PixelCoordinates APixelCoordinates { get; set; }
        PixelCoordinates CPixelCoordinates { get; set; }
        LineParameters LineParameters { get; set; }
        int OpacityPercent { get; set; }
    }
}
