/*
 * Protobuf enum with the single bonus change kind ChangeBonusBalance, valued 1.
 */
using ProtoBuf;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    public enum ProtoChangeBonusType
    {
        ChangeBonusBalance = 1,
    }
}
