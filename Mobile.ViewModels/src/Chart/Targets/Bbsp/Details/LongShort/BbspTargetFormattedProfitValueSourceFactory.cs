/*
 * Creates BBSP formatted profit value sources for the long/short target details, a new one per
 * call. The factory is registered once per lifetime scope. It keeps the profit value source
 * factory, variable value source factory, pips formatting, money formatter and deposit asset
 * provider, and combines them with each caller's symbol, target and size contexts and trading data
 * provider.
 */
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Trading.Signals.Bbsp;
using Mobile.ViewModels.Chart.Targets.Common.Context;
using Mobile.ViewModels.Chart.Targets.Common.Trade.DataProvider;
using Mobile.ViewModels.Chart.Targets.Common.ValueSources;
using Mobile.Domain.Assets.DepositAsset;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Chart.Services;

namespace Mobile.ViewModels.Chart.Targets.Bbsp.Details.LongShort
{
    [Export(InstanceKind.SingleInstancePerLifetimeScope, new[] { typeof(IBbspTargetFormattedProfitValueSourceFactory) })]
    public class BbspTargetFormattedProfitValueSourceFactory : IBbspTargetFormattedProfitValueSourceFactory
    {
        private readonly IDepositAssetProvider _depositAssetProvider;
        private readonly IMoneyFormatter _moneyFormatter;

        private readonly IPipsFormatService _pipsFormatService;
        private readonly ITargetProfitValueSourceFactory _targetProfitValueSourceFactory;
        private readonly IVariableValueSourceFactory _variableValueSourceFactory;

        public BbspTargetFormattedProfitValueSourceFactory(
            ITargetProfitValueSourceFactory targetProfitValueSourceFactory,
            IVariableValueSourceFactory variableValueSourceFactory,
            IPipsFormatService pipsFormatService,
            IMoneyFormatter moneyFormatter,
            IDepositAssetProvider depositAssetProvider)
        {
            _targetProfitValueSourceFactory = targetProfitValueSourceFactory;
            _variableValueSourceFactory = variableValueSourceFactory;
            _pipsFormatService = pipsFormatService;
            _moneyFormatter = moneyFormatter;
            _depositAssetProvider = depositAssetProvider;
        }

        // The per-call contexts and data provider come first. The shared services follow in the
        // order the constructor expects, where the pips service comes before the variable value
        // source factory, unlike this factory's own constructor.
        public IBbspTargetFormattedProfitValueSource Create(ISymbolContext symbolContext,
            ITargetContext<IBbspTarget> targetContext,
            ISizeContext sizeContext,
            ITargetTradingDataProvider targetTradingDataProvider)
        {
            return new BbspTargetFormattedProfitValueSource(
                symbolContext,
                targetContext,
                sizeContext,
                targetTradingDataProvider,
                _targetProfitValueSourceFactory,
                _pipsFormatService,
                _variableValueSourceFactory,
                _moneyFormatter,
                _depositAssetProvider);
        }
    }
}
