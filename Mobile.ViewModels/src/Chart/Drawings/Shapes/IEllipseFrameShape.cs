/*
 * Ellipse frame shape given by two pixel points named A and C, line parameters and an opacity
 * percentage; as an IFrameShape it also answers whether a pixel position taps it.
 */
using Core.Binding.Binders.Wpf.FrameworkElementAdapterProperty;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.Domain.Chart;

namespace Mobile.ViewModels.Chart.Drawings.Shapes
{
    public interface IEllipseFrameShape : IFrameShape
    {
        PixelCoordinates APixelCoordinates { get; set; }
        PixelCoordinates CPixelCoordinates { get; set; }
        LineParameters LineParameters { get; set; }
        int OpacityPercent { get; set; }
    }
}
