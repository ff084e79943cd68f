/*
 * Defines three wire values, 1 to 3, with no member for 0.
 */
using ProtoBuf;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    public enum ProtoCIDAutochartistType
    {
        AC_FORECAST = 1,
        AC_BREAKOUT = 2,
        AC_FIBONACCI = 3,
    }
}
