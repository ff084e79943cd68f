using Core.Binding.Binders.Wpf.FrameworkElementAdapterProperty;
using Core.Tools.System;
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
    /// A text box framed by points A and C. The border, the text and the background each carry
    /// their own parameters and opacity.
    /// </summary>
    public interface ITextFrameShape : IFrameShape
    {
        PixelCoordinates APixelCoordinates { get; set; }
        PixelCoordinates CPixelCoordinates { get; set; }
        LineParameters BorderLineParameters { get; set; }
        int BorderOpacityPercent { get; set; }
        TextParameters TextParameters { get; set; }
        int BackgroundOpacityPercent { get; set; }
        Argb BackgroundArgb { get; set; }
    }
}
