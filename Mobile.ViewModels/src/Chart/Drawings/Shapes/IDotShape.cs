/*
 * Dot shape with settable pixel coordinates and Argb, and a read-only nullable AnchorKind that may
 * be null.
 */
using Core.Binding.Binders.Wpf.FrameworkElementAdapterProperty;
using Core.Tools.System;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.Shapes;

namespace Mobile.ViewModels.Chart.Drawings.Shapes
{
    public interface IDotShape : IShape
    {
        PixelCoordinates PixelCoordinates { get; set; }
        Argb Argb { get; set; }
        AnchorKind? AnchorKind { get; }
    }
}
