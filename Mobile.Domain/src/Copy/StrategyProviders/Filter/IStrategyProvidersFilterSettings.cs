/*
 * Read-only view of the strategy provider filter and sort choices. ToImmutable produces a snapshot
 * that is compared by value.
 */
using System;
using Mobile.Domain.Copy.Roi;
using Mobile.Domain.Copy.StrategyProviders.Filter.Options;

namespace Mobile.Domain.Copy.StrategyProviders.Filter
{
    public interface IStrategyProvidersFilterSettings
    {
        StrategyProviderAccountType AccountType { get; }

        StrategyAge Age { get; }

        StrategyRoi Roi { get; }

        StrategyRoiPeriod RoiPeriod { get; }

        StrategyFollowersAmount FollowersAmount { get; }

        StrategyFundsInManagement FundsInManagement { get; }

        StrategyProvidersSortingType SortingType { get; }

        string SearchText { get; }

        /// <summary>Upper limits of the fees, in percent.</summary>
        decimal CommissionRate { get; }

        decimal ManagementFee { get; }

        decimal PerformanceFee { get; }

        /// <summary>
        /// The record implementation returns itself.
        /// </summary>
        ImmutableStrategyProvidersFilterSettings ToImmutable();
    }
}
