/*
 * Lists algorithm kinds as protobuf enum values numbered from 1.
 */
using ProtoBuf;

namespace Core.Protobuf.Social
{
    [ProtoContract()]
    public enum ProtoSLAlgoType
    {
        BOT = 1,
        Bot = 2,
        Indicator = 3,
        ActivatorResearch = 4,
    }
}
