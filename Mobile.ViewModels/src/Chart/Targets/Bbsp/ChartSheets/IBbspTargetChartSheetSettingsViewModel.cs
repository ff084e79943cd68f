/*
 * Bindable, disposable sheet settings holding a single read-write DisplayAllLevels flag.
 */
using System;
using System.ComponentModel;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets
{
   public interface IBbspTargetChartSheetSettingsViewModel
      : IViewModel, INotifyPropertyChanged, IDisposable
   {
      bool DisplayAllLevels { get; set; }
   }
}
