/*
 * Immutable analytic event recording a strategy filter selection. Account type, age, Roi, Roi
 * period, follower amount and funds in management are held as domain types, and commission rate,
 * management fee and performance fee as decimals.
 */
using Mobile.Domain.Copy.Roi;
using Mobile.Domain.Copy.StrategyProviders.Filter.Options;

namespace Mobile.Domain.Analytic.Events.Copy;

public class StrategiesFilterAppliedEvent : IAnalyticEvent
{
    /// <summary>
    /// Values are stored exactly as passed; nothing checks that Roi and RoiPeriod agree or that the
    /// three decimals fall in any range.
    /// </summary>
    public StrategiesFilterAppliedEvent(StrategyProviderAccountType accountType,  StrategyAge age,  StrategyRoi roi, StrategyRoiPeriod roiPeriod, StrategyFollowersAmount followersAmount, StrategyFundsInManagement fundsInManagement, decimal commissionRate, decimal managementFee, decimal performanceFee)
    {
        AccountType = accountType;
        Age = age;
        Roi = roi;
        RoiPeriod = roiPeriod;
        FollowersAmount = followersAmount;
        FundsInManagement = fundsInManagement;
        CommissionRate = commissionRate;
        ManagementFee = managementFee;
        PerformanceFee = performanceFee;
    }

    public StrategyProviderAccountType AccountType { get; }
    public StrategyAge Age { get; }
    public StrategyRoi Roi { get; }
    public StrategyRoiPeriod RoiPeriod { get; }
    public StrategyFollowersAmount FollowersAmount { get; }
    public StrategyFundsInManagement FundsInManagement { get; }
    public decimal CommissionRate { get; }
    public decimal ManagementFee { get; }
    public decimal PerformanceFee { get; }
}
