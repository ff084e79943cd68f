/*
 * Pitchfork frame shape holding four settable pixel points A, B, C and X, a DirectionVector, a
 * DrawABLine flag and line parameters; only the tap test comes from IFrameShape, and how X and the
 * direction relate to A, B and C is left to the code that sets them.
 */
using Core.Binding.Binders.Wpf.FrameworkElementAdapterProperty;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.Domain.Chart;

namespace Mobile.ViewModels.Chart.Drawings.Shapes
{
    public interface IPitchforkFrameShape : IFrameShape
    {
        PixelCoordinates APixelCoordinates { get; set; }
        PixelCoordinates BPixelCoordinates { get; set; }
        PixelCoordinates CPixelCoordinates { get; set; }
        PixelCoordinates XPixelCoordinates { get; set; }

        DirectionVector Direction { get; set; }

        bool DrawABLine { get; set; }
        
        LineParameters LineParameters { get; set; }
    }
}
