/*
 * Text frame shape with two pixel points A and C, border line parameters and border opacity,
 * TextParameters, and a background Argb with its own opacity, so the border and background
 * opacities are set independently.
 */
using Core.Binding.Binders.Wpf.FrameworkElementAdapterProperty;
using Core.Tools.System;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.Domain.Chart;

namespace Mobile.ViewModels.Chart.Drawings.Shapes
{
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
