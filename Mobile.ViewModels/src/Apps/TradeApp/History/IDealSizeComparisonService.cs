/*
 * Compares two sizes, each with its own asset-to-USD rate, and returns an int comparison result.
 */
using JetBrains.Annotations;
using Mobile.Domain.Sizes;

namespace Mobile.ViewModels.Apps.TradeApp.History
{
    public interface IDealSizeComparisonService
    {
        int Compare([NotNull] Size size1, decimal assetToUsdConversionRate1, [NotNull] Size size2, decimal assetToUsdConversionRate2);
    }
}
