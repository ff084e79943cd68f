/*
 * Hit test for a tap: it takes a touch point and two pixel points, a and c, and answers true or
 * false.
 */
using Mobile.Domain.Geometry;

namespace Mobile.ViewModels.Chart.Panels.Drawings.Rectangle
{
    public interface ITappedInRectangleBorderService
    {
        bool IsTapped(PixelCoordinates touchCoordinates,PixelCoordinates aPixelCoordinates,PixelCoordinates cPixelCoordinates);
    }
}
