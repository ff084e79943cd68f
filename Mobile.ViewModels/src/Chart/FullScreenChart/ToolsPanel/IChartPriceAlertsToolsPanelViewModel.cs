/*
 * Declares the price alerts tools panel. Its duplicate and remove commands are asynchronous, while
 * edit is a plain command that sits beside an edit-selected flag.
 */
using System;
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands.Async;

namespace Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel
{
    public interface IChartPriceAlertsToolsPanelViewModel : IViewModel, IDisposable
    {
        bool IsEditButtonSelected { get; }
        IAsyncMobileCommand DuplicateCommand { get; }
        IMobileCommand EditCommand { get; }
        IAsyncMobileCommand RemoveCommand { get; }
    }
}
