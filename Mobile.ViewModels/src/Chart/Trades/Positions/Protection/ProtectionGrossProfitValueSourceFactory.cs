/*
 * Process-wide factory that chooses how a protection's gross profit is computed. A protection that
 * is an IPositionProtection gets a PositionGrossProfitValueSource. Any other protection gets a
 * PendingOrderGrossProfitValueSource, which also receives the defer exchanger factory. Both share
 * the profit calculation service, the deposit asset provider and the caller's price source.
 */
using Core.Container.Attributes;
using Mobile.Domain.Assets.DepositAsset;
using Mobile.Domain.Protection;
using Mobile.Domain.Symbols.Exchangers;
using Mobile.Domain.Trade.Calculations;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Chart.Trades.Positions.Protection
{
    [Export(InstanceKind.SingleInstancePerProcess, "Chart", typeof (IProtectionGrossProfitValueSourceFactory))]
    public class ProtectionGrossProfitValueSourceFactory : IProtectionGrossProfitValueSourceFactory
    {
        public ProtectionGrossProfitValueSourceFactory(IProfitCalculationService profitCalculationService,
            IDeferExchangerFactory deferExchangerFactory, IDepositAssetProvider depositAssetProvider)
        {
            _profitCalculationService = profitCalculationService;
            _deferExchangerFactory = deferExchangerFactory;
            _depositAssetProvider = depositAssetProvider;
        }

        public IValueSourcePerDependency<decimal?> Create(IProtection protection,
            IProtectionPriceValueSource protectionPriceValueSource)
        {
            // The as cast yields null for any protection that is not a position protection, and
            // for a null protection too. Both cases take the pending-order branch.
            var positionProtection = protection as IPositionProtection;
            return positionProtection != null
                ? (IValueSourcePerDependency<decimal?>) new PositionGrossProfitValueSource(
                    positionProtection, _profitCalculationService, protectionPriceValueSource, _depositAssetProvider)
                : new PendingOrderGrossProfitValueSource(protection, _profitCalculationService,
                    protectionPriceValueSource, _deferExchangerFactory, _depositAssetProvider);
        }

        private readonly IDeferExchangerFactory _deferExchangerFactory;

        private readonly IDepositAssetProvider _depositAssetProvider;
        private readonly IProfitCalculationService _profitCalculationService;
    }
}
