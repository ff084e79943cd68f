/*
 * Paged options sheet with a UI-thread collection of tab pages and a selected page. Initialize
 * takes the positions-and-orders flag that page one also receives.
 */
using System;
using System.ComponentModel;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    public interface IChartOptionsSheetViewModel : INotifyPropertyChanged, IDisposable
    {
        Instrumentation.Collections.IUIThreadCollection<ITabViewModel> Pages { get; }
        ITabViewModel SelectedPage { get; set; }

        void Initialize(bool showPositionsAndOrdersOptions);
    }
}
