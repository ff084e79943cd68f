/*
 * Exported factory that wraps a BBSP target context in a new BbspTargetTradingDataProvider on
 * every call.
 */
using Core.Container.Attributes;
using Mobile.Domain.Trading.Signals.Bbsp;
using Mobile.ViewModels.Chart.Targets.Common.Context;
using Mobile.ViewModels.Chart.Targets.Common.Trade.DataProvider;

namespace Mobile.ViewModels.Chart.Targets.Bbsp.Trade.DataProvider
{
    [Export(typeof(IBbspTargetTradingDataProviderFactory))]
    public class BbspTargetTradingDataProviderFactory : IBbspTargetTradingDataProviderFactory
    {
        /// <summary>
        /// Nothing is cached; this factory keeps no reference to the providers it returns.
        /// </summary>
        public ITargetTradingDataProvider Create(ITargetContext<IBbspTarget> targetContext) => new BbspTargetTradingDataProvider(targetContext);
    }
}
