/*
 * Turns a TradingCentral target context into the common target trading data provider, as the Bbsp
 * data provider factory does for Bbsp targets.
 */
using Mobile.Domain.Trading.Signals.Common;
using Mobile.ViewModels.Chart.Targets.Common.Context;
using Mobile.ViewModels.Chart.Targets.Common.Trade.DataProvider;

namespace Mobile.ViewModels.Chart.Targets.TradingCentral.Trade.DataProvider
{
   public interface
      ITradingCentralTargetTradingDataProviderFactory
   {
      ITargetTradingDataProvider Create(ITargetContext<ITradingCentralTarget> targetContext);
   }
}
