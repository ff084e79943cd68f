/*
 * Bindable, disposable sheet that exposes one action sheet content view model for a TradingCentral
 * target.
 */
using System;
using System.ComponentModel;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Chart.Targets.TradingCentral.ChartSheet
{
   public interface
      ITradingCentralChartTargetSheetViewModel : IViewModel, INotifyPropertyChanged, IDisposable
   {
      ITradingCentralTargetActionSheetContentViewModel TargetActionSheetContentViewModel { get; }
   }
}
