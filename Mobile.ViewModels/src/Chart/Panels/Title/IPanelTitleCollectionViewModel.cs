/*
 * A disposable holder of a panel's observable list of title view models.
 */
using System;
using System.Collections.ObjectModel;

namespace Mobile.ViewModels.Chart.Panels.Title
{
    public interface IPanelTitleCollectionViewModel : IDisposable
    {
        ObservableCollection<IPanelTitleViewModel> Titles { get; }
    }
}
