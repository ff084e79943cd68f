/*
 * Protobuf enum with a single member, sent as number 1.
 */
using ProtoBuf;

namespace Core.Protobuf.Social
{
    /// <summary>
    /// Member numbers are the values protobuf-net writes and reads.
    /// </summary>
    [ProtoContract()]
    public enum ProtoSLChartObjectType
    {
        CHART_OBJECT = 1,
    }
}
