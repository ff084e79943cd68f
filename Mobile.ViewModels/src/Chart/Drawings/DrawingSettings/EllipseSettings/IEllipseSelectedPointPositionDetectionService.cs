/*
 * Maps a RectangleSelectedShape to an EllipsePointPosition; unlike the rectangle version, it
 * receives no drawing, only the selected shape.
 */
using Mobile.Domain.Drawings.Selection;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.EllipseSettings
{
    public interface IEllipseSelectedPointPositionDetectionService
    {
        EllipsePointPosition GetPointPosition(RectangleSelectedShape selectedShape);
    }
}
