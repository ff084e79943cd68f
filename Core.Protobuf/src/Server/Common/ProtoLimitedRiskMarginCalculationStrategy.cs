/*
 * Lists three margin calculation strategies numbered from 1, so no member has the value 0.
 */
using ProtoBuf;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    public enum ProtoLimitedRiskMarginCalculationStrategy
    {
        ByBothSidesPositions = 1,
        ByMostLossyPosition = 2,
        Disabled = 3,
    }
}
