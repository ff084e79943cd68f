/*
 * Six answer bands numbered 1 to 6, starting with not specified and none; 0 has no member, so an
 * unset field holds an unnamed value.
 */
using ProtoBuf;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    public enum ProtoCIDPellaroAmountOfForexTradesLast12Months
    {
        ProtoCidctidFtl12mAmountNotSpecified = 1,
        ProtoCidctidFtl12mAmountNone = 2,
        ProtoCidctidFtl12mAmountFrom1to5 = 3,
        ProtoCidctidFtl12mAmountFrom6to20 = 4,
        ProtoCidctidFtl12mAmountFrom21to50 = 5,
        ProtoCidctidFtl12mAmountMoreThan50 = 6,
    }
}
