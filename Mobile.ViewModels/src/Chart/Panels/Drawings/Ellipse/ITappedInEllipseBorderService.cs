/*
 * Hit test for a tap: it takes a touch point and two pixel points, a and o, and answers true or
 * false.
 */
using Mobile.Domain.Geometry;

namespace Mobile.ViewModels.Chart.Panels.Drawings.Ellipse
{
    public interface ITappedInEllipseBorderService
    {
        bool IsTapped(PixelCoordinates touchCoordinates, PixelCoordinates aPixelCoordinates, PixelCoordinates oPixelCoordinates);
    }
}
