/*
 * Process-wide factory for ProtectionProfitFormattedWithPrefixValueSource. Each created source
 * gets the protection, the caller's price source and the gross-profit factory. It also gets the
 * deposit asset provider and money formatter, which are shared by every source built here. No
 * gross-profit source is built in this factory itself. The protection and price source are handed
 * on, together with the gross-profit factory.
 */
using Core.Container.Attributes;
using Mobile.Domain.Assets.DepositAsset;
using Mobile.Domain.Protection;
using Mobile.ViewModels.Instrumentation.Formatting;

namespace Mobile.ViewModels.Chart.Trades.Positions.Protection.Details
{
    [Export(InstanceKind.SingleInstancePerProcess, "Chart", typeof (IProtectionProfitFormattedWithPrefixValueSourceFactory))]
    public class ProtectionProfitFormattedWithPrefixValueSourceFactory :
        IProtectionProfitFormattedWithPrefixValueSourceFactory
    {
        public ProtectionProfitFormattedWithPrefixValueSourceFactory(
            IProtectionGrossProfitValueSourceFactory protectionGrossProfitValueSourceFactory,
            IDepositAssetProvider depositAssetProvider, IMoneyFormatter moneyFormatter)
        {
            _protectionGrossProfitValueSourceFactory = protectionGrossProfitValueSourceFactory;
            _depositAssetProvider = depositAssetProvider;
            _moneyFormatter = moneyFormatter;
        }

        /// <summary>
        /// The price source comes from the caller, so the profit text follows whatever price that
        /// source holds, including a dirty value set on it.
        /// </summary>
        public IProtectionProfitFormattedWithPrefixValueSource Create(IProtection protection,
            IProtectionPriceValueSource protectionPriceValueSource)
        {
            return new ProtectionProfitFormattedWithPrefixValueSource(protection,
                _protectionGrossProfitValueSourceFactory, protectionPriceValueSource, _depositAssetProvider,
                _moneyFormatter);
        }

        private readonly IDepositAssetProvider _depositAssetProvider;

        private readonly IMoneyFormatter _moneyFormatter;

        private readonly IProtectionGrossProfitValueSourceFactory _protectionGrossProfitValueSourceFactory;
    }
}
