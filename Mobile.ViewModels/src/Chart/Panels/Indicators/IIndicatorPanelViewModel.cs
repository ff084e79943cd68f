/*
 * A panel view model for an indicator panel that adds a string Id and the panel's main indicator
 * instance.
 */
using Mobile.ViewModels.Chart.Context;
using System.ComponentModel;

namespace Mobile.ViewModels.Chart.Panels.Indicators
{
    public interface IIndicatorPanelViewModel : IPanelViewModel, INotifyPropertyChanged
    {
        string Id { get; }
        IUIThreadIndicatorInstance MainIndicatorInstance { get; }

    }
}
