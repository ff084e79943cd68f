using System;
using System.ComponentModel;
using Mobile.Domain.Chart.Crosshair;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Crosshair.Tool;
using Mobile.ViewModels.Chart.Panels.Lines;

namespace Mobile.ViewModels.Chart.Crosshair
{
    /// <summary>
    /// Crosshair panel controls the following
    /// - horizontal line in a panel on which it was created
    /// - measurement line
    /// - measurement label
    /// - vertical line in all panel
    /// - time label
    /// </summary>
    public interface ICrosshairPanelViewModel : IDisposable, INotifyPropertyChanged
    {
        IUIThreadPriceLineViewModel UIThreadPriceLineViewModel { get; }

        IUIThreadCrosshairDateTimeViewModel DateTimeViewModel { get; }

        /// <summary>
        /// Null while the crosshair has no point.
        /// </summary>
        ChartPoint? ChartPoint { get; }

        // crosshair adjusted to the currently visible part of chart graph
        PixelCoordinates? PixelCoordinates { get; }

        bool IsActive { get; }

        IChartContext ChartContext { get; }

        IChartColorsForUIThreadViewModel ColorsViewModel { get; }

        /// <summary>
        /// Follow Activate and Deactivate; IsActive reflects the same state.
        /// </summary>
        event Action Activated;

        event Action Deactivated;

        /// <summary>
        /// Input is in pixels; ChartPoint and PixelCoordinates are derived from it.
        /// </summary>
        void SetDesiredChartPoint(PixelCoordinates pixelCoordinates);

        void Activate();

        void Deactivate();
    }
}
