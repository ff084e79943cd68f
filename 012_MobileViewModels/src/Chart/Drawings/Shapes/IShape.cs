using Core.Binding.Binders.Wpf.FrameworkElementAdapterProperty;
using Mobile.ViewModels.Chart.Drawings.Links;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.ViewModels.Chart.Orientation;
using Mobile.ViewModels.Chart.PriceSynchronization.EventSynchronization;
using Mobile.ViewModels.Chart.TimeSynchronization.PixelAdjustment;
using Mobile.ViewModels.Commands.Navigation.Visible;
using Mobile.ViewModels.Implementation.TimeSynchronization.DownSampling;
using M = Mobile.ViewModels.Chart;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Instrumentation.Commands;

namespace Mobile.ViewModels.Chart.Drawings.Shapes
{
    /// <summary>
    /// Base of every drawn shape. MovingInteractionKind tells which axes a drag may change;
    /// Boundary and the centre are read-only here.
    /// </summary>
    public interface IShape
    {
        ShapeMovingInteractionKind MovingInteractionKind { get; }

        PixelCoordinates CenterPixelCoordinates { get; }
        
        Bounds Boundary { get; }
        
        bool IsSelected { get; set; }
    }
}
