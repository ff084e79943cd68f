/*
 * Numbers each kind of blotter entry from 1 to 38, covering deposits and account events, news,
 * trading events and copy events.
 */
using ProtoBuf;

namespace Core.Protobuf.Blotter
{
    /// <summary>
    /// Only the numbers travel on the wire, so changing or reusing a value changes the meaning of
    /// stored or in-flight items. No member is 0, and ProtoBlotterItem presets its type to Deposit.
    /// </summary>
    [ProtoContract()]
    public enum ProtoBlotterItemType
    {
        /// <summary>
        /// Deposit is 1 and is the initial ItemType of a new ProtoBlotterItem.
        /// </summary>
        Deposit = 1,
        PAYMENT_WITHDRAWAL = 2,
        AccountCreated = 3,
        TypeUserLogin = 4,
        EconomicCalendarItem = 5,
        AutochartistItem = 6,
        TypeCidTargetName = 7,
        CryptoNewsItem = 8,
        EconomicNewsItem = 9,
        BrokerMessage = 10,
        MarketOrderFilled = 11,
        PendingOrderFilled = 12,
        OrderRejected = 13,
        PositionModifiedVolumeIncreased = 14,
        PositionModifiedVolumeDecreased = 15,
        PositionModifiedReversed = 16,
        PositionModifiedByStopOut = 17,
        PositionClosedByUser = 18,
        PositionClosedByStopOut = 19,
        PositionClosedByProtection = 20,
        CopyReceivedCommissions = 21,
        CopyPaidCommissions = 22,
        CopyFollowingStarted = 23,
        CopyFollowingStopped = 24,
        CopyFollowingCreated = 25,
        CopyFollowingStrategyProviderRemoved = 26,
        CopyFollowingStrategyProviderResumed = 27,
        CopyFollowingStrategyProviderStopped = 28,
        CopyFollowerAddedFunds = 29,
        CopyFollowerCreatedCopying = 30,
        CopyFollowerStartedCopying = 31,
        CopyFollowerStoppedCopying = 32,
        CopyFollowerWithdrewFunds = 33,
        CopyStrategyProviderChanged = 34,
        CopyStrategyProviderCreated = 35,
        CopyStrategyProviderRemoved = 36,
        CopyStrategyProviderStarted = 37,
        CopyStrategyProviderStopped = 38,
    }
}
