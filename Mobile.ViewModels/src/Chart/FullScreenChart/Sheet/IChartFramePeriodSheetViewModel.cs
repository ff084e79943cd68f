/*
 * Sheet listing frame-period entries in a UI-thread collection. SelectedItem is typed as any
 * IViewModel rather than as the item interface.
 */
using System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    public interface IChartFramePeriodSheetViewModel : IViewModel, IDisposable
    {
        UIThreadCollection<IChartFramePeriodViewModelBase> Items { get; }
        IViewModel SelectedItem { get; set; }
    }
}
