/*
 * Exported factory that creates a new TradingCentralTargetTradingDataProvider on each call. The
 * provider subscribes to the target context at once, so the caller owns it and must dispose it.
 */
using Core.Container.Attributes;
using Mobile.Domain.Trading.Signals.Common;
using Mobile.ViewModels.Chart.Targets.Common.Context;
using Mobile.ViewModels.Chart.Targets.Common.Trade.DataProvider;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Trade.DataProvider;

namespace Mobile.ViewModels.Chart.Targets.TradingCentral.Trade.DataProvider
{
    [Export(typeof(ITradingCentralTargetTradingDataProviderFactory))]
    public class TradingCentralTargetTradingDataProviderFactory : ITradingCentralTargetTradingDataProviderFactory
    {
        public ITargetTradingDataProvider Create(ITargetContext<ITradingCentralTarget> targetContext) => new TradingCentralTargetTradingDataProvider(targetContext);
    }
}
