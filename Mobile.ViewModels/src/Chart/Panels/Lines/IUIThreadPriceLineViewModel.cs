/*
 * State of one price line: a nullable price, the panel context it sits in and the colours view
 * model, with change notification and disposal.
 */
using System;
using System.ComponentModel;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Panels.Lines
{
    public interface IUIThreadPriceLineViewModel : INotifyPropertyChanged, IDisposable
    {
        double? Price { get; }
        IPanelContext PanelContext { get; }
        IChartColorsForUIThreadViewModel ColorsViewModel { get; }
    }
}
