/*
 * Lists every kind of blotter item; each item class reports one through ItemType. Members get
 * implicit values from 0 in declaration order. Inserting a member shifts every value after it,
 * which matters wherever the values are stored or compared as numbers.
 */
using System;

namespace Mobile.Domain.Blotter.Events
{
    public enum BlotterItemType
    {
        EconomicCalendarItem,
        AutochartistMessage,
        TradingCentralMessage,
        ArticleWithoutImage,
        ArticleWithImage,
        CryptoArticleWithImage,
        CryptoArticleWithoutImage,
        LoginItem,
        AccountRegistration,
        DepositRequest,
        WithdrawalRequest,
        ManagerProfitDeposit,
        ManagerFeeWithdrawal,
        OrderFilledItem,
        PendingOrderFilledItem,
        PositionModifiedItem,
        PositionClosedItem,
        PendingOrderRejectedItem,
        /// <summary>
        /// Unknown sits mid-list rather than first, so the default value of this enum is
        /// EconomicCalendarItem, not Unknown.
        /// </summary>
        Unknown,
        BrokerMessage,
        CopyFollowingStarted,
        CopyFollowingStopped,
        CopyFollowingCreated,
        CopyFollowingStrategyProviderRemoved,
        CopyFollowingStrategyProviderResumed,
        CopyFollowingStrategyProviderStopped,
        CopyFollowerAddedFunds,
        CopyFollowerCreatedCopying,
        CopyFollowerStartedCopying,
        CopyFollowerStoppedCopying,
        CopyFollowerWithdrewFunds,
        CopyStrategyProviderChanged,
        CopyStrategyProviderCreated,
        CopyStrategyProviderRemoved,
        CopyStrategyProviderStarted,
        CopyStrategyProviderStopped,
        // The same kinds under the names that the items and translators use.
        TradingCentral = TradingCentralMessage,
        /// <summary>
        /// Aliases add no new values: an alias and its target compare equal, and ToString on either
        /// may print either name.
        /// </summary>
        Autochartist = AutochartistMessage,
        Deposit = DepositRequest,
        PaymentWithdrawal = WithdrawalRequest,
    }
}
