/*
 * Protobuf enum of asset types numbered 1 to 6, with Unknown at 1 rather than 0.
 */
using ProtoBuf;

namespace Core.Protobuf.JavaMirror.Messages
{
    [ProtoContract()]
    public enum ProtoJMAssetType
    {
        Unknown = 1,
        Currency = 2,
        Commodity = 3,
        Shares = 4,
        Indices = 5,
        Cryptocurrency = 6,
    }
}
