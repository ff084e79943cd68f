/*
 * Types of CId alert notifications; the three margin level thresholds are separate members, picked
 * by index through IMarginCallAlertLevelsProvider.
 */
using System;

namespace Mobile.Domain.CId.EmailAlerts
{
    public enum EmailAlertType
    {
        DailyAccountStatus,
        StopOut,
        TakeProfit,
        StopLoss,
        PendingOrderFilled,
        DepositOrWithdrawal,
        Rate,
        PriceAlert,
        PriceActionAlert,
        MarginLevelThreshold1,
        MarginLevelThreshold2,
        MarginLevelThreshold3,
    }
}
