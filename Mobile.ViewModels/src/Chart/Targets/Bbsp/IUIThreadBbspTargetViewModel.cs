/*
 * Disposable UI-thread handle that exposes a main-thread Bbsp target view model.
 */
using System;

namespace Mobile.ViewModels.Chart.Targets.Bbsp
{
   public interface IUIThreadBbspTargetViewModel : IDisposable
   {
      IMainThreadBbspTargetViewModel MainThreadTradingCentralViewModel { get; }
   }
}
