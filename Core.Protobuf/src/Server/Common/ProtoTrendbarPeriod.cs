/*
 * Numbers bar periods from 1 to 14 in order, so a value is a rank and not a length: M10 is 6.
 */
using ProtoBuf;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    public enum ProtoTrendbarPeriod
    {
        M1 = 1,
        M2 = 2,
        M3 = 3,
        M4 = 4,
        M5 = 5,
        M10 = 6,
        M15 = 7,
        M30 = 8,
        H1 = 9,
        H4 = 10,
        H12 = 11,
        D1 = 12,
        W1 = 13,
        Mn = 14,
    }
}
