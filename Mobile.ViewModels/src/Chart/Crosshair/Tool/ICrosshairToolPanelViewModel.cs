using System;
using System.ComponentModel;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Crosshair.Tool
{
    /// <summary>
    /// Single crosshair tool panel viewModel allowing to choose single panel where it should be created.
    /// Underneath <see cref="PrimaryCrosshairPanelViewModel"/> is contained in this <see cref="CrosshairToolPanelViewModel"/>
    /// </summary>
    public interface ICrosshairToolPanelViewModel : IDisposable, INotifyPropertyChanged
    {
        ICrosshairPanelViewModel PrimaryCrosshairPanelViewModel { get; }

        /// <summary>
        /// Second crosshair for measuring, toggled by ActivateMeasure and DeactivateMeasure.
        /// </summary>
        ICrosshairPanelViewModel MeasureCrosshairPanelViewModel { get; }

        bool IsActive { get; }

        bool IsMeasureActive { get; }

        IChartColorsForUIThreadViewModel ColorsViewModel { get; }

        IPanelContext PanelContext { get; }

        void ActivateMeasure();

        void DeactivateMeasure();

        event Action Activated;

        event Action Deactivated;

        event Action MeasureActivated;

        event Action MeasureDeactivated;

        /// <summary>
        /// Same signature as on ICrosshairPanelViewModel; input is in pixels.
        /// </summary>
        void SetDesiredChartPoint(PixelCoordinates pixelCoordinates);

        void Activate();

        void Deactivate();
    }
}
