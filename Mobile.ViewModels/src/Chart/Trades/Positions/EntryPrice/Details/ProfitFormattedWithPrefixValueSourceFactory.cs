/*
 * Chart-scoped factory that holds the deposit asset provider and the money formatter and passes
 * them to each new profit value source, so the position is the only input per call. Each returned
 * source subscribes to that position's Recalculated event, so the caller must dispose it.
 */
using Core.Container.Attributes;
using Mobile.Domain.Assets.DepositAsset;
using Mobile.Domain.Trading.Positions;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Instrumentation.Formatting;

namespace Mobile.ViewModels.Chart.Trades.Positions.EntryPrice.Details
{
    [Export(InstanceKind.Factory, ExportContracts.Chart, typeof(IProfitFormattedWithPrefixValueSourceFactory))]
    public class ProfitFormattedWithPrefixValueSourceFactory : IProfitFormattedWithPrefixValueSourceFactory
    {
        private readonly IDepositAssetProvider _depositAssetProvider;
        private readonly IMoneyFormatter _moneyFormatter;

        public ProfitFormattedWithPrefixValueSourceFactory(
            IDepositAssetProvider depositAssetProvider,
            IMoneyFormatter moneyFormatter)
        {
            _depositAssetProvider = depositAssetProvider;
            _moneyFormatter = moneyFormatter;
        }

        public IValueSourcePerDependency<string> Create(IPosition position)
        {
            return new ProfitFormattedWithPrefixValueSource(position, _depositAssetProvider, _moneyFormatter);
        }
    }
}
