/*
 * Bindable, disposable pairing of a TradingCentral level view model with a panel context.
 */
using System;
using System.ComponentModel;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Targets.TradingCentral.Levels
{
   public interface ITradingCentralLevelWrapperViewModel : INotifyPropertyChanged, IDisposable
   {
      IPanelContext PanelContext { get; }
      ITradingCentralLevelViewModel TradingCentralLevelViewModel { get; }
   }
}
