/*
 * Turns the strategy-provider filter settings into an analytics event that records which filter
 * values were applied.
 */
using Mobile.Domain.Analytic.Events.Copy;
using Mobile.Domain.Copy.StrategyProviders.Filter;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.Filter
{
    public static class StrategyProvidersFilterSettingsExtensions
    {
        public static StrategiesFilterAppliedEvent ToAnalyticEvent(
            this IStrategyProvidersFilterSettings filterSettings)
        {
            // The nine settings are passed by position, so their order here has to follow the
            // event constructor's parameter order.
            return new StrategiesFilterAppliedEvent(
                filterSettings.AccountType,
                filterSettings.Age,
                filterSettings.Roi,
                filterSettings.RoiPeriod,
                filterSettings.FollowersAmount,
                filterSettings.FundsInManagement,
                filterSettings.CommissionRate,
                filterSettings.ManagementFee,
                filterSettings.PerformanceFee);
        }
    }
}
