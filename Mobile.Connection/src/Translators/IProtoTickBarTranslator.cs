/*
 * Converts a ProtoTickbar into a TrendBar from digits, a default volume and a time offset. The
 * second overload also takes an explicit close price.
 */
using System;
using Core.Protobuf.Server.Common;
using Mobile.Domain.TrendBars;

namespace Mobile.Connection.Translators
{
    public interface IProtoTickBarTranslator
    {
        TrendBar Translate(ProtoTickbar protoTickbar, int digits, uint defaultVolume, DateTime timeOffset);

        TrendBar Translate(ProtoTickbar protoTickbar, int digits, uint defaultVolume, DateTime timeOffset, ulong closePrice);
    }
}
