/*
 * Settable arc shape combining IShape with pixel coordinates, a radius, a PositiveHalf flag, an
 * opacity percentage and LineParameters; it does not derive from IFrameShape, so it declares no
 * tap test.
 */
using Core.Binding.Binders.Wpf.FrameworkElementAdapterProperty;
using Mobile.Domain.Chart;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters;
using Mobile.ViewModels.Chart.Drawings.Shapes;

namespace Mobile.ViewModels.Chart.Drawings.Shapes
{
    public interface IArcShape : IShape
    {
        PixelCoordinates PixelCoordinates { get; set; }
        
        double Radius { get; set; }
        
        bool PositiveHalf { get; set; }

        int OpacityPercent { get; set; }
        
        LineParameters LineParameters { get; set; }
    }
}
