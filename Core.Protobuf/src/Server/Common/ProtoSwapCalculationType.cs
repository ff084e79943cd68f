/*
 * Protobuf enum of the three swap calculation kinds, numbered from 1.
 */
using ProtoBuf;

namespace Core.Protobuf.Server.Common
{
    /// <summary>
    /// No member has the value 0, which is the C# default for this enum.
    /// </summary>
    [ProtoContract()]
    public enum ProtoSwapCalculationType
    {
        Pips = 1,
        Points = 2,
        Percentage = 3,
    }
}
