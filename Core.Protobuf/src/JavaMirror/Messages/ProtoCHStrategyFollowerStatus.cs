/*
 * Lists the follower states as protobuf enum values 1 through 7; no member is numbered zero.
 */
using ProtoBuf;

namespace Core.Protobuf.JavaMirror.Messages
{
    [ProtoContract()]
    public enum ProtoCHStrategyFollowerStatus
    {
        Active = 1,
        Closed = 2,
        Paused = 3,
        RemovedBlocked = 4,
        ClosedBlocked = 5,
        PausedBlocked = 6,
        NoSignalPaused = 7,
    }
}
