/*
 * Bindable, disposable main-thread Bbsp target view model that exposes its level view models as a
 * UI-thread collection.
 */
using System;
using System.ComponentModel;
using Mobile.ViewModels.Chart.Targets.Bbsp.Levels;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Chart.Targets.Bbsp
{
   public interface IMainThreadBbspTargetViewModel : INotifyPropertyChanged, IDisposable
   {
      IUIThreadCollection<IBbspLevelViewModel> Levels { get; }
   }
}
