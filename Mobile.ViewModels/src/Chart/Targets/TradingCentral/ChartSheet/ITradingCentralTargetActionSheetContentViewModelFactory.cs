/*
 * Builds the action sheet content from a symbol context, a TradingCentral target context and a
 * trade listener, the same inputs the Bbsp content factory takes for Bbsp targets.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Trading.Signals.Common;
using Mobile.ViewModels.Chart.Targets.Common.Context;
using Mobile.ViewModels.Chart.Targets.Common.Trade;

namespace Mobile.ViewModels.Chart.Targets.TradingCentral.ChartSheet
{
   public interface ITradingCentralTargetActionSheetContentViewModelFactory
   {
      ITradingCentralTargetActionSheetContentViewModel Create(
         ISymbolContext symbolContext,
         ITargetContext<ITradingCentralTarget> targetContext,
         ITargetTradeListener targetTradeListener);
   }
}
