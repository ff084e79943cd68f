/*
 * Protobuf enum that classifies an asset as Currency, Crypto, Commodity, Shares or Indices. Values
 * start at 1, so default(ProtoAssetType), which is 0, names no member.
 */
using ProtoBuf;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    public enum ProtoAssetType
    {
        Currency = 1,
        Crypto = 2,
        Commodity = 3,
        Shares = 4,
        Indices = 5,
    }
}
