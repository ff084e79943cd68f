/*
 * Weekday codes for protobuf messages: 0 means none, Monday is 1 and Sunday is 7, unlike
 * System.DayOfWeek.
 */
using ProtoBuf;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    public enum ProtoDayOfWeek
    {
        NONE = 0,
        MONDAY = 1,
        TUESDAY = 2,
        WEDNESDAY = 3,
        THURSDAY = 4,
        FRIDAY = 5,
        SATURDAY = 6,
        SUNDAY = 7,
    }
}
