/*
 * Declares the position tools panel. It has a navigation edit command, double and reverse
 * commands, and a share command with a visibility flag. Closing is split into a single-tap command
 * and a double-tap command.
 */
using System;
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands.Navigation;

namespace Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel
{
    public interface IChartPositionToolsPanelViewModel : IViewModel, IDisposable
    {
        INavigationCommand EditCommand { get; }
        IMobileCommand DoubleCommand { get; }
        IMobileCommand ReverseCommand { get; }
        bool IsShareVisible { get; }
        IMobileCommand ShareCommand { get; }
        IMobileCommand CloseSingleTapCommand { get; }
        IMobileCommand CloseDoubleTapCommand { get; }
    }
}
