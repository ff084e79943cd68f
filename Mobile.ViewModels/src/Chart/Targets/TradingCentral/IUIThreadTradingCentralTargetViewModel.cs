/*
 * Disposable UI-thread handle exposing the main-thread TradingCentral target view model.
 */
using System;

namespace Mobile.ViewModels.Chart.Targets.TradingCentral
{
   public interface IUIThreadTradingCentralTargetViewModel : IDisposable
   {
      IMainThreadTradingCentralTargetViewModel MainThreadTradingCentralViewModel { get; }
   }
}
