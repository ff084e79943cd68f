/*
 * Declares the crosshair tools panel. It has a turn-off command, separate on and off commands for
 * distance measurement, a flag saying whether measurement is active, and two preformatted result
 * strings.
 */
using System;
using Core.Binding.Core;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel
{
    public interface IChartCrosshairToolsPanelViewModel : IViewModel, IDisposable
    {
        IMobileCommand TurnOffCommand { get; }

        IMobileCommand TurnOnDistanceMeasureCommand { get; }

        IMobileCommand TurnOffDistanceMeasureCommand { get; }

        bool IsDistanceMeasureActive { get; }

        string PeriodDistanceString { get; }

        string PipsOrPointsString { get; }
    }
}
