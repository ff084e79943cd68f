/*
 * Creates the three protection value sources: take profit, guaranteed stop loss and stop loss.
 * Each takes the same symbol context, trade side context and trading data provider, so passing one
 * trade side context to all three keeps them on the same side.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Chart.Targets.Common.Trade.DataProvider;

namespace Mobile.ViewModels.Chart.Targets.Common.Trade.Protections.ValueSources
{
   public interface ITargetProtectionValueSourceFactory
   {
      ITargetTakeProfitValueSource CreateTakeProfit(
         ISymbolContext symbolContext,
         IContext<TradeSide> tradeSideContext,
         ITargetTradingDataProvider targetTradingDataProvider);

      ITargetGuaranteedStopLossValueSource CreateGuaranteedStopLoss(
         ISymbolContext symbolContext,
         IContext<TradeSide> tradeSideContext,
         ITargetTradingDataProvider targetTradingDataProvider);

      ITargetStopLossValueSource CreateStopLoss(
         ISymbolContext symbolContext,
         IContext<TradeSide> tradeSideContext,
         ITargetTradingDataProvider targetTradingDataProvider);
   }
}
