using Core.Binding.Binders.Wpf.FrameworkElementAdapterProperty;
using M = Mobile.ViewModels.Chart;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters;
using Mobile.ViewModels.Chart.Drawings.Links;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.ViewModels.Chart.Orientation;
using Mobile.ViewModels.Chart.PriceSynchronization.EventSynchronization;
using Mobile.ViewModels.Chart.TimeSynchronization.PixelAdjustment;
using Mobile.ViewModels.Commands.Navigation.Visible;
using Mobile.ViewModels.Implementation.TimeSynchronization.DownSampling;
using Mobile.ViewModels.Instrumentation.Commands;
using Mobile.Localization.Drawings;
using Mobile.Domain.Chart;

namespace Mobile.ViewModels.Chart.Drawings.Shapes
{
    /// <summary>
    /// A rectangle given only by points A and C. OpacityPercent is kept separate from
    /// LineParameters.
    /// </summary>
    public interface IRectangleFrameShape : IFrameShape
    {
        PixelCoordinates APixelCoordinates { get; set; }
        PixelCoordinates CPixelCoordinates { get; set; }
        LineParameters LineParameters { get; set; }
        int OpacityPercent { get; set; }
    }
}
