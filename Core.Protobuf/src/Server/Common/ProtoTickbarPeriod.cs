/*
 * Tickbar sizes by tick count, where each value equals its count. AnyTickbar is 0, so it is also
 * the default value.
 */
using ProtoBuf;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    public enum ProtoTickbarPeriod
    {
        AnyTickbar = 0,
        Ticks1 = 1,
        Ticks10 = 10,
        Ticks25 = 25,
        Ticks50 = 50,
        Ticks100 = 100,
        Ticks250 = 250,
        Ticks500 = 500,
        Ticks1000 = 1000,
    }
}
