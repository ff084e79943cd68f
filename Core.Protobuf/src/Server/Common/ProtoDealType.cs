/*
 * Buy and sell codes, 1 and 2; zero is not defined.
 */
using ProtoBuf;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    public enum ProtoDealType
    {
        Buy = 1,
        Sell = 2,
    }
}
