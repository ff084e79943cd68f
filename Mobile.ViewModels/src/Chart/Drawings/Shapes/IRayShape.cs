/*
 * Ray frame shape given by a start pixel point, a DirectionVector and line parameters, matching
 * the start point and direction that IIsRayTappedService.IsTapped takes.
 */
using Core.Binding.Binders.Wpf.FrameworkElementAdapterProperty;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.Domain.Chart;

namespace Mobile.ViewModels.Chart.Drawings.Shapes
{
    public interface IRayShape : IFrameShape
    {
        PixelCoordinates StartPixelCoordinates { get; set; }

        DirectionVector Direction { get; set; }
        
        LineParameters LineParameters { get; set; }
    }
}
