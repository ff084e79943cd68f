/*
 * Converts a ProtoRangebar into a domain TrendBar using a digits count.
 */
using Core.Protobuf.Server.Common;
using Mobile.Domain.TrendBars;

namespace Mobile.Connection.Translators
{
    public interface IProtoRangeBarTranslator
    {
        TrendBar Translate(ProtoRangebar protoRangebar, int digits);
    }
}
