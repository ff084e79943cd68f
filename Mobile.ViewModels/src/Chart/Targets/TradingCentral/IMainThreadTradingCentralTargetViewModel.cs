/*
 * Bindable, disposable main-thread view model exposing TradingCentral level wrappers as a
 * UI-thread collection, like its Bbsp counterpart.
 */
using System;
using System.ComponentModel;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Levels;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Chart.Targets.TradingCentral
{
   public interface IMainThreadTradingCentralTargetViewModel : INotifyPropertyChanged, IDisposable
   {
      IUIThreadCollection<ITradingCentralLevelWrapperViewModel> Levels { get; }
   }
}
