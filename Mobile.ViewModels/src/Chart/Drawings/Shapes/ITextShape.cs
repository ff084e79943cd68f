/*
 * Text shape placed at one pixel point with Argb, vertical and horizontal alignment, a float
 * offset radius in pixels, the text and visibility; it derives from IShape, not IFrameShape, so it
 * has no tap test.
 */
using Core.Tools.System;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.Shapes;

namespace Mobile.ViewModels.Chart.Drawings.Shapes
{
    public interface ITextShape : IShape
    {
        PixelCoordinates PixelCoordinates { get; set; }
        Argb Argb { get; set; }
        TextShapeVerticalAlignment VerticalAlignment { get; set; }
        TextShapeHorizontalAlignment HorizontalAlignment { get; set; }
        float OffsetRadiusInPixels { get; set; }
        string Text { get; set; }
        bool IsVisible { get; set; }
    }
}
