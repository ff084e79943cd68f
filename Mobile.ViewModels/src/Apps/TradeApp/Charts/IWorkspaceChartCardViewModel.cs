/*
 * Card that pairs a title with a workspace chart view model; it can be disposed and raises
 * property changes.
 */
using System;
using System.ComponentModel;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.TradeApp.Charts
{
    public interface IWorkspaceChartCardViewModel : IViewModel, INotifyPropertyChanged, IDisposable
    {
        string Title { get; }
        IWorkspaceChartViewModel ChartViewModel { get; }
    }
}
