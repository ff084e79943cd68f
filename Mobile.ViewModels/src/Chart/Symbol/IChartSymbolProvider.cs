/*
 * Exposes a chart symbol wrapper through a disposable provider contract.
 */
using System;

namespace Mobile.ViewModels.Chart.Symbol
{
   public interface IChartSymbolProvider : IDisposable
   {
      IChartSymbolWrapper SymbolWrapper { get; }
   }
}
