using ProtoBuf;

namespace Core.Protobuf.Server.Common
{
    /// <summary>What an execution event reports: a swap charge or a step in an order's life.</summary>
    [ProtoContract()]
    public enum ProtoExecutionType
    {
        Swap = 1,
        OrderAccepted = 2,
        OrderFilled = 3,
        OrderReplaced = 4,
        OrderCancelled = 5,
        OrderExpired = 6,
        OrderRejected = 7,
        OrderPartialFill = 8,
    }
}
