/*
 * Protobuf enum of the ways an order can be triggered, numbered from 1.
 */
using ProtoBuf;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    public enum ProtoOrderTriggerMethod
    {
        Trade = 1,
        OppositeTrade = 2,
        DoubleTrade = 3,
        DoubleOppositeTrade = 4,
    }
}
