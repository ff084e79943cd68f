/*
 * Converts a server trend bar into a domain TrendBar, given digits and a close price.
 */
using Core.Protobuf.Server.Common;
using Mobile.Domain.TrendBars;

namespace Mobile.Infrastructure.Server.Trendbars.Translators
{
    public interface IProtoTrendBarTranslator
    {
        TrendBar Translate(ProtoTrendbar protoTrendbar, int digits, ulong closePrice);
    }
}
