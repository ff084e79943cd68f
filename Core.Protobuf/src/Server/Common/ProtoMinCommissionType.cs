/*
 * Names two commission types numbered from 1; no member has the value 0.
 */
using ProtoBuf;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    public enum ProtoMinCommissionType
    {
        Currency = 1,
        Instrument = 2,
    }
}
