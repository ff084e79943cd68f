/*
 * Chart timeframes as wire codes, not durations. M15 is 11, and M45 (13) comes before M30 (14), so
 * comparing values does not order timeframes by length.
 */
using ProtoBuf;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    public enum ProtoTimeframe
    {
        M1 = 1,
        M2 = 2,
        M3 = 3,
        M4 = 4,
        M5 = 5,
        M6 = 6,
        M7 = 7,
        M8 = 8,
        M9 = 9,
        M10 = 10,
        M15 = 11,
        M20 = 12,
        M45 = 13,
        M30 = 14,
        H1 = 15,
        H2 = 16,
        H3 = 17,
        H4 = 18,
        H6 = 19,
        H8 = 20,
        H12 = 21,
        D1 = 22,
        D2 = 23,
        D3 = 24,
        W1 = 25,
        Mn = 26,
    }
}
