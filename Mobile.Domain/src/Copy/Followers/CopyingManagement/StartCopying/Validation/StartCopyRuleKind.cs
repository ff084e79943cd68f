/*
 * Identifies each start-copy condition, so code can find or drop a rule by its kind; the restart
 * factory drops two kinds this way. Members are numbered from zero in declaration order, so
 * inserting a member changes the number of every member after it wherever the values are stored as
 * numbers.
 */
using System;

namespace Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation
{
    public enum StartCopyRuleKind
    {
        AppIsActive,
        CopyFollowingIsEnabled,
        IsFollowingOwnCopyingStrategy,
        BrokerIsNotGuestMember,
        BrokerServiceIsActive,
        BrokerIsNotDemoMember,
        IsNotTryingToCopyStrategyOfOtherBrokerIfOwnBrokerIsIsolated,
        IsNotTryingToCopyStrategyOfIsolatedBroker,
        IsNotTryingToCopyStrategyNotStartedYet,
        AccountMarkingTypeIsNotNetted,
        AccountTypeIsNotDemo,
        AccountNotInFollowingPendingStopped,
        AccountLeverageIsNotLessThanTheLeverageOfCopiedStrategy,
        EquityIsUnknown,
        UsedMoreThanPossible,
        AmountIsZero,
        AmountIsLessThanMinimum,
        AmountIsGreaterThanMaximum,
        AvailableAmountIsNotEnough,
        StopOutLevelIsLessThreshold,
        StrategyHasNoAccessToMarketData,
        AmountValueIsIncorrect,
        SelectedAccountAlreadyCopiesThisStrategyProvider,
        LiquidationPendingBecauseOfProhibitedLeverageChange,
        EquityStopLossWasNotYetSet,
        EquityStopLossWasSetLessThanRequested,
    }
}
