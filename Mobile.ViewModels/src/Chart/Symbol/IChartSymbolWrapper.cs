/*
 * Holds one chart symbol in two forms: a main-thread domain symbol and a thread-safe UI-thread
 * copy. Each form has its own setter and replacement event. Callers can await the UI-thread symbol
 * with a cancellation token and raise quote or change notifications on the UI thread.
 */
using System;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Chart.Symbol
{
   public interface IChartSymbolWrapper : IDisposable
   {
      ISymbol MainThreadSymbol { get; }
      IThreadSafeChartSymbol UIThreadSymbol { get; }

      event Action MainThreadReplaced;
      event Action UIThreadQuotesChanged;
      event Action UIThreadReplaced;

      Task WaitForUIThreadSymbolAsync(IPublicCancellationToken cancellationToken);
      void SetUIThreadSymbol(IThreadSafeChartSymbol chartSymbol);
      void SetSymbolModelInMainThread(ISymbol symbolModel);
      void RaiseQuotesChangedInUIThread();
      void RaiseChangedInUIThread();
   }
}
