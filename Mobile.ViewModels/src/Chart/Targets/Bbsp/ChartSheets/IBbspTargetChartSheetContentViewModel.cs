/*
 * Base contract for sheet content: bindable, disposable, and switched on and off through Activate
 * and Deactivate.
 */
using System;
using System.ComponentModel;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets
{
   public interface IBbspTargetChartSheetContentViewModel : IDisposable, IViewModel, INotifyPropertyChanged
   {
      void Activate();
      void Deactivate();
   }
}
