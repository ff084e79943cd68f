/*
 * Declares the order tools panel: a navigation command for editing, a share command with a
 * visibility flag, and a cancel command.
 */
using System;
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands.Navigation;

namespace Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel
{
    public interface IChartOrderToolsPanelViewModel : IViewModel, IDisposable
    {
        INavigationCommand EditCommand { get; }
        bool IsShareVisible { get; }
        IMobileCommand ShareCommand { get; }
        IMobileCommand CancelCommand { get; }
    }
}
