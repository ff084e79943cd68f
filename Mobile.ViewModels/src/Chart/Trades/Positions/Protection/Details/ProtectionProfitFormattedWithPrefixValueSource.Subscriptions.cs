/*
 * Constructor and teardown of the formatted protection profit source. The source builds its own
 * gross profit value source from the protection and its price source. The deposit asset provider
 * and money formatter are kept for formatting. Every invalidation of the inner source is routed to
 * OnUpdated, and Dispose tears this down in reverse order.
 */
using Core.Tools.Threading;
using Mobile.Domain.Assets.DepositAsset;
using Mobile.Domain.Protection;
using Mobile.ViewModels.Instrumentation.Formatting;

namespace Mobile.ViewModels.Chart.Trades.Positions.Protection.Details
{
    public partial class ProtectionProfitFormattedWithPrefixValueSource
    {
        public ProtectionProfitFormattedWithPrefixValueSource(IProtection protection,
                                                              IProtectionGrossProfitValueSourceFactory protectionGrossProfitValueSourceFactory,
                                                              IProtectionPriceValueSource protectionPriceValueSource,
                                                              IDepositAssetProvider depositAssetProvider,
                                                              IMoneyFormatter moneyFormatter) : base(ThreadKind.Main)
        {
            _depositAssetProvider = depositAssetProvider;
            _moneyFormatter = moneyFormatter;
            // The inner profit source is created here and owned by this object, so Dispose must
            // dispose it as well.
            _protectionProfitValueSource = protectionGrossProfitValueSourceFactory.Create(protection, protectionPriceValueSource);
            _protectionProfitValueSource.Invalidated += OnUpdated;
        }

        public override void Dispose()
        {
            // The handler is removed before the inner source is disposed, so no late invalidation
            // reaches a half-disposed object.
            _protectionProfitValueSource.Invalidated -= OnUpdated;
            _protectionProfitValueSource.Dispose();
            base.Dispose();
        }
    }
}
