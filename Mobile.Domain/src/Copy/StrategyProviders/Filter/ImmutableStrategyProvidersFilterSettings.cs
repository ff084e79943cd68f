/*
 * Positional record that carries every filter and sort choice. It is compared by value and has
 * init-only properties.
 */
using Mobile.Domain.Copy.Roi;
using Mobile.Domain.Copy.StrategyProviders.Filter.Options;

namespace Mobile.Domain.Copy.StrategyProviders.Filter
{
    /// <summary>Compared by value, so applying equal settings again changes nothing.</summary>
    public sealed record ImmutableStrategyProvidersFilterSettings(
        StrategyProviderAccountType AccountType,
        StrategyAge Age,
        StrategyRoi Roi,
        StrategyRoiPeriod RoiPeriod,
        StrategyFollowersAmount FollowersAmount,
        StrategyFundsInManagement FundsInManagement,
        StrategyProvidersSortingType SortingType,
        string SearchText,
        decimal CommissionRate,
        decimal ManagementFee,
        decimal PerformanceFee) : IStrategyProvidersFilterSettings
    {
        /// <summary>
        /// Already immutable, so it returns itself instead of a copy.
        /// </summary>
        public ImmutableStrategyProvidersFilterSettings ToImmutable() => this;
    }
}
