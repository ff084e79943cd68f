/*
 * Every shape interface here derives from this one: a read-only moving interaction kind, center
 * pixel point and Bounds, and a settable selection flag.
 */
using Core.Binding.Binders.Wpf.FrameworkElementAdapterProperty;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Geometry;

namespace Mobile.ViewModels.Chart.Drawings.Shapes
{
    public interface IShape
    {
        ShapeMovingInteractionKind MovingInteractionKind { get; }

        PixelCoordinates CenterPixelCoordinates { get; }
        
        Bounds Boundary { get; }
        
        bool IsSelected { get; set; }
    }
}
