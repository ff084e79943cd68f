/*
 * Builds a subtitle value source from the same five inputs as the target profit value source
 * factory: symbol and size contexts, a trading data provider, a nullable price source and a profit
 * sign.
 */
using Mobile.Domain.Context;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Chart.Targets.Common.Trade.DataProvider;

namespace Mobile.ViewModels.Chart.Targets.TradingCentral.ChartSheet.ValueSources
{
   public interface ITradingCentralTargetSubtitleValueSourceFactory
   {
      ITradingCentralTargetSubtitleValueSource Create(
         ISymbolContext symbolContext,
         ISizeContext sizeContext,
         ITargetTradingDataProvider targetTradingDataProvider,
         IValueSource<decimal?> priceValueSource,
         ProfitSign profitSign);
   }
}
