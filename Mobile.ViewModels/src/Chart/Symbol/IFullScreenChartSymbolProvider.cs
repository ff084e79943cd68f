/*
 * Exposes the full-screen chart's current symbol with a Changed event.
 */
using System;
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Chart.Symbol
{
   public interface IFullScreenChartSymbolProvider
   {
      ISymbol Symbol { get; }

      event Action Changed;
   }
}
