/*
 * Creates a results formatter from non-null deposit and USD assets and an optional deposit-to-USD
 * rate.
 */
using JetBrains.Annotations;
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.ResultsAndFee
{
    public interface IDealDetailsResultsFormatterFactory
    {
        [NotNull] IDealDetailsResultsFormatter Create([NotNull] IAssetInfo depositAsset, [NotNull] IAssetInfo usdAsset, decimal? depositToUsdConversionRate);
    }
}
