/*
 * Holds MaxCount, set to 10, for the recently used indicators feature.
 */
namespace Mobile.ViewModels.Chart.IndicatorList.AddIndicator.RecentlyUsed
{
    public static class RecentlyUsedIndicatorsConstants
    {
        public const int MaxCount = 10;
    }
}
