/*
 * Bindable holder for ShowTutorialCommand, which has a setter so the owner can assign it.
 */
using System;
using System.ComponentModel;
using Core.Binding.Core;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    public interface IChartOptionsSheetTutorialViewModel: INotifyPropertyChanged, IDisposable
    {
        IMobileCommand ShowTutorialCommand { get; set; }
    }
}
