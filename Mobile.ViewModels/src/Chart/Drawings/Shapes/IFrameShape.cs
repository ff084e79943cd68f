/*
 * Adds a tap test for one pixel position to IShape; the derived line shape adds an overload with
 * an explicit error distance.
 */
using Core.Binding.Binders.Wpf.FrameworkElementAdapterProperty;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.Domain.Geometry;

namespace Mobile.ViewModels.Chart.Drawings.Shapes
{
    public interface IFrameShape : IShape
    {
        bool IsTapped(PixelCoordinates pixelCoordinates);
    }
}
