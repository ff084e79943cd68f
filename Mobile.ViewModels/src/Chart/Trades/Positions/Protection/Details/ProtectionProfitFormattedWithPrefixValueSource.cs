/*
 * Formats a protection's profit as signed text, using the deposit asset's display name and digit
 * count. OnUpdated invalidates so that the next read recomputes. The result is an empty string
 * while the deposit asset is not ready or while the profit value is null.
 */
using Core.Container.Attributes;
using Mobile.Domain.Assets.DepositAsset;
using Mobile.Domain.Listeners;
using Mobile.Domain.Protection;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Instrumentation.Formatting;

namespace Mobile.ViewModels.Chart.Trades.Positions.Protection.Details
{
    public partial class ProtectionProfitFormattedWithPrefixValueSource : ValueSourcePerDependency<string>,
        IProtectionProfitFormattedWithPrefixValueSource,
        IUpdatedEventListener
    {
        public void OnUpdated()
        {
            Invalidate();
        }

        protected override string CalculateValue()
        {
            // Checked first because DepositAsset and its Info are read below.
            if (!_depositAssetProvider.IsReady) return string.Empty;
            var protectionProfit = _protectionProfitValueSource.Value;
            if (!protectionProfit.HasValue) return string.Empty;
            // Digits taken from the deposit asset set the precision, and the display name labels
            // the amount.
            return _moneyFormatter.FormatWithPrecisionAndPrefixAsSign(protectionProfit.Value,
                _depositAssetProvider.DepositAsset.DisplayName, _depositAssetProvider.DepositAsset.Info.Digits);
        }

        private readonly IDepositAssetProvider _depositAssetProvider;
        private readonly IMoneyFormatter _moneyFormatter;
        private readonly IValueSourcePerDependency<decimal?> _protectionProfitValueSource;
    }
}
