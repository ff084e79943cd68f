/*
 * Settable arrow shape given by three pixel points plus an Argb value, an integer width and
 * visibility; it derives directly from IShape and has no tap test.
 */
using Core.Tools.System;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.Shapes;

namespace Mobile.ViewModels.Chart.Drawings.Shapes
{
    public interface IArrowShape : IShape
    {
        PixelCoordinates LeftPointPixelCoordinates { get; set; }
        PixelCoordinates TopPointPixelCoordinates { get; set; }
        PixelCoordinates RightPixelCoordinates { get; set; }
        Argb Argb { get; set; }
        int WidthInDiu { get; set; }
        bool IsVisible { get; set; }
    }
}
