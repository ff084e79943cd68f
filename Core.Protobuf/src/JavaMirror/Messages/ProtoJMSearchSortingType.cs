/*
 * Protobuf enum of search sort orders numbered 1 to 4, with no member for 0.
 */
using ProtoBuf;

namespace Core.Protobuf.JavaMirror.Messages
{
    [ProtoContract()]
    public enum ProtoJMSearchSortingType
    {
        JSortNone = 1,
        JSortRoiHigh = 2,
        JSortFollowerHigh = 3,
        JSortBubbleScoreHigh = 4,
    }
}
