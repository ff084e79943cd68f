/*
 * Access levels numbered 1 to 4, so the enum's default value 0 names no member.
 */
using ProtoBuf;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    public enum ProtoCHAccessRights
    {
        FullAccess = 1,
        CloseOnly = 2,
        NoTrading = 3,
        NoLogin = 4,
    }
}
