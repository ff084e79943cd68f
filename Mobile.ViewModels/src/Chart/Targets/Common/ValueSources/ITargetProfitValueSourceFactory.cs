/*
 * Builds a profit value source for a target from symbol and size contexts, a trading data
 * provider, a nullable price value source and a profit sign that selects Positive or Negative.
 */
using Mobile.Domain.Context;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Chart.Targets.Common.Trade.DataProvider;
using Mobile.ViewModels.Chart.Targets.TradingCentral;

namespace Mobile.ViewModels.Chart.Targets.Common.ValueSources
{
   public interface ITargetProfitValueSourceFactory
   {
      ITargetProfitValueSource Create(
         ISymbolContext symbolContext,
         ISizeContext sizeContext,
         ITargetTradingDataProvider targetTradingDataProvider,
         IValueSource<decimal?> priceValueSource,
         ProfitSign profitSign);
   }
}
