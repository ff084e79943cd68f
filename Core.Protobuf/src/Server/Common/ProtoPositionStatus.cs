/*
 * Protobuf enum of position states, Open or Closed, numbered from 1.
 */
using ProtoBuf;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    public enum ProtoPositionStatus
    {
        Open = 1,
        Closed = 2,
    }
}
