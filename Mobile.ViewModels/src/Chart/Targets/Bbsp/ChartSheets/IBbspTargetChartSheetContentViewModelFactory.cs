/*
 * Builds sheet content of a chosen type from a symbol context, a Bbsp target context and a trade
 * listener.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Trading.Signals.Bbsp;
using Mobile.ViewModels.Chart.Targets.Common.Context;
using Mobile.ViewModels.Chart.Targets.Common.Trade;

namespace Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets
{
   /// <summary>
   /// The out type parameter lets a factory of a derived content type be used where a base content
   /// factory is expected.
   /// </summary>
   public interface IBbspTargetChartSheetContentViewModelFactory<out TContentViewModel>
      where TContentViewModel : IBbspTargetChartSheetContentViewModel
   {
      TContentViewModel Create(
         ISymbolContext symbolContext,
         ITargetContext<IBbspTarget> targetContext,
         ITargetTradeListener targetTradeListener);
   }
}
