/*
 * Lists the notification kinds used by ProtoCHNotification, numbered 1 to 12 on the wire; no
 * member is named for zero.
 */
using ProtoBuf;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    public enum ProtoCHNotificationType
    {
        DailyAccountStatus = 1,
        StopOut = 2,
        TakeProfit = 3,
        StopLoss = 4,
        PendingOrderFilled = 5,
        DepositOrWithdrawal = 6,
        Rate = 7,
        PriceAlert = 8,
        PriceActionAlert = 9,
        MarginLevelThreshold1 = 10,
        MarginLevelThreshold2 = 11,
        MarginLevelThreshold3 = 12,
    }
}
