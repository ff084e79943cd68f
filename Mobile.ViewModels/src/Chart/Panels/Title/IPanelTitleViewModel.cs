/*
 * One title: its text, an array of coloured values and the colours view model, with change
 * notification and disposal.
 */
using System;
using System.ComponentModel;
using Mobile.ViewModels.Chart.Colors;

namespace Mobile.ViewModels.Chart.Panels.Title
{
    public interface IPanelTitleViewModel : IDisposable, INotifyPropertyChanged
    {
        string Title { get; }
        IPanelValueViewModel[] Values { get; }
        IChartColorsForUIThreadViewModel ColorsViewModel { get; }
    }
}
