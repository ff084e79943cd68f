/*
 * Read-only symbol view with digit info and bid and ask quotes, either of which may be null.
 */
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Quotes;

namespace Mobile.ViewModels.Chart.Symbol
{
   public interface IThreadSafeChartSymbol
   {
      DigitsInfo DigitsInfo { get; }
      Quote? Bid { get; }
      Quote? Ask { get; }
   }
}
