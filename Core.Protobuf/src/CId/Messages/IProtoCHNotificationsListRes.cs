using System.Collections.Generic;

namespace Core.Protobuf.CId.Messages
{
    /// <summary>
    /// Marks the answer that lists the user's notifications.
    /// </summary>
    public interface IProtoCHNotificationsListRes
    {
        List<ProtoCHNotification> Notification { get; }
        List<ProtoCHMarginCall> MarginCall { get; }
        List<ProtoCHPriceAlert> PriceAlert { get; }
    }
}
