using Core.Binding.Binders.Wpf.FrameworkElementAdapterProperty;
using Core.Tools.System;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.Links;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.ViewModels.Chart.Orientation;
using Mobile.ViewModels.Chart.PriceSynchronization.EventSynchronization;
using Mobile.ViewModels.Chart.TimeSynchronization.PixelAdjustment;
using Mobile.ViewModels.Commands.Navigation.Visible;
using Mobile.ViewModels.Implementation.TimeSynchronization.DownSampling;
using Mobile.ViewModels.Instrumentation.Commands;

namespace Mobile.ViewModels.Chart.Drawings.Shapes
{
    /// <summary>
    /// A single dot. AnchorKind is read-only and may be null, so check it before using it.
    /// </summary>
    public interface IDotShape : IShape
    {
        PixelCoordinates PixelCoordinates { get; set; }
        Argb Argb { get; set; }
        AnchorKind? AnchorKind { get; }
    }
}
