/*
 * Wraps a typed content view model in a bindable, disposable sheet; the out parameter lets a sheet
 * of derived content be read as one of base content.
 */
using System;
using System.ComponentModel;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets
{
   public interface IBbspTargetChartSheetViewModel<out TContentViewModel> : IViewModel, INotifyPropertyChanged, IDisposable
      where TContentViewModel : IBbspTargetChartSheetContentViewModel
   {
      TContentViewModel ContentViewModel { get; }
   }
}
