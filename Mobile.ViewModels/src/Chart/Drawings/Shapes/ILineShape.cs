/*
 * Line frame shape with settable start and end pixel points, line parameters and two extend flags,
 * the same inputs IIsLineTappedService.IsTapped takes.
 */
using Core.Binding.Binders.Wpf.FrameworkElementAdapterProperty;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.Domain.Chart;

namespace Mobile.ViewModels.Chart.Drawings.Shapes
{
    public interface ILineShape : IFrameShape
    {
        PixelCoordinates StartPixelCoordinates { get; set; }

        PixelCoordinates EndPixelCoordinates { get; set; }
        
        LineParameters LineParameters { get; set; }

        bool ExtendInfinitelyToLeft { get; set; }
        
        bool ExtendInfinitelyToRight { get; set; }

        /// <summary>
        /// Overload of the inherited one-argument IsTapped that lets the caller give the error
        /// distance in pixels.
        /// </summary>
        bool IsTapped(PixelCoordinates coordinates, double errorDistanceInPixels);
    }
}
