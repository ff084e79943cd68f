/*
 * Names two ways a symbol distance is expressed; no member is 0, so a default value matches
 * neither name.
 */
using ProtoBuf;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    public enum ProtoSymbolDistanceType
    {
        SYMBOL_DISTANCE_IN_POINTS = 1,
        SYMBOL_DISTANCE_IN_PERCENTAGE = 2,
    }
}
