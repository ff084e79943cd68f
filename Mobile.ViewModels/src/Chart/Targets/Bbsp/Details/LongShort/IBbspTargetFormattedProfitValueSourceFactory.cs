/*
 * Builds a formatted profit value source for a Bbsp target. It takes symbol, target and size
 * contexts plus a trading data provider, the same provider type trade view models are built from.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Trading.Signals.Bbsp;
using Mobile.ViewModels.Chart.Targets.Common.Context;
using Mobile.ViewModels.Chart.Targets.Common.Trade.DataProvider;

namespace Mobile.ViewModels.Chart.Targets.Bbsp.Details.LongShort
{
   public interface IBbspTargetFormattedProfitValueSourceFactory
   {
      IBbspTargetFormattedProfitValueSource Create(
         ISymbolContext symbolContext,
         ITargetContext<IBbspTarget> targetContext,
         ISizeContext sizeContext,
         ITargetTradingDataProvider targetTradingDataProvider);
   }
}
