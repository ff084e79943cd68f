/*
 * Maps a rectangle and its RectangleSelectedShape to one of four RectanglePointPosition values;
 * unlike the ellipse service, it also needs the drawing itself.
 */
using Mobile.Domain.Drawings.Rectangle;
using Mobile.Domain.Drawings.Selection;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.RectangleSettings
{
    public interface IRectangleSelectedPointPositionDetectionService
    {
        RectanglePointPosition GetPointPosition(IMainThreadRectangle rectangle, RectangleSelectedShape selectedShape);
    }
}
