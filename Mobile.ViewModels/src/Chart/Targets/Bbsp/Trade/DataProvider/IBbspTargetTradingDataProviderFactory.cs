/*
 * Turns a Bbsp target context into the common target trading data provider that trade view models
 * are built from.
 */
using Mobile.Domain.Trading.Signals.Bbsp;
using Mobile.ViewModels.Chart.Targets.Common.Context;
using Mobile.ViewModels.Chart.Targets.Common.Trade.DataProvider;

namespace Mobile.ViewModels.Chart.Targets.Bbsp.Trade.DataProvider
{
   public interface IBbspTargetTradingDataProviderFactory
   {
      ITargetTradingDataProvider Create(ITargetContext<IBbspTarget> targetContext);
   }
}
