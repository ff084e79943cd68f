/*
 * Turns a position's net profit into text with a sign prefix, using the deposit asset's display
 * name and digits. It is invalidated on every Recalculated event of the position, and the base is
 * set up with ThreadKind.Main. It returns an empty string when the deposit asset is not ready or
 * the net profit is unknown.
 */
using Core.Tools.Threading;
using Mobile.Domain.Assets.DepositAsset;
using Mobile.Domain.Trading.Positions;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Instrumentation.Formatting;

namespace Mobile.ViewModels.Chart.Trades.Positions.EntryPrice.Details
{
    public class ProfitFormattedWithPrefixValueSource : ValueSourcePerDependency<string>
    {
        private readonly IDepositAssetProvider _depositAssetProvider;
        private readonly IMoneyFormatter _moneyFormatter;
        private readonly IPosition _position;

        public ProfitFormattedWithPrefixValueSource(IPosition position, IDepositAssetProvider depositAssetProvider, IMoneyFormatter moneyFormatter)
            : base(ThreadKind.Main)
        {
            _position = position;
            _depositAssetProvider = depositAssetProvider;
            _moneyFormatter = moneyFormatter;
            _position.Recalculated += OnPositionRecalculated;
        }

        public override void Dispose()
        {
            _position.Recalculated -= OnPositionRecalculated;
            base.Dispose();
        }

        private void OnPositionRecalculated(IPosition position)
        {
            Invalidate();
        }

        protected override string CalculateValue()
        {
            // Returns empty text rather than reading DepositAsset before the provider is ready.
            if (!_depositAssetProvider.IsReady)
            {
                return string.Empty;
            }

            var netProfit = _position.Profits.NetProfit;

            // A position without a computed net profit shows empty text instead of zero.
            if (netProfit == null)
            {
                return string.Empty;
            }

            // The deposit asset's Digits sets the precision, and the sign is written as a prefix.
            return _moneyFormatter.FormatWithPrecisionAndPrefixAsSign(
                netProfit.Value,
                _depositAssetProvider.DepositAsset.DisplayName,
                _depositAssetProvider.DepositAsset.Info.Digits);
        }
    }
}
