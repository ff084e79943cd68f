/*
 * Status values for a ProtoJMDeal, numbered from 1 so that no member has the value 0.
 */
using ProtoBuf;

namespace Core.Protobuf.JavaMirror.Messages
{
    [ProtoContract()]
    public enum ProtoJMDealStatus
    {
        Filled = 1,
        PartiallyFilled = 2,
        ClosedCompleterely = 3,
        Rejected = 4,
        Cancelled = 5,
        ClosedPartially = 6,
    }
}
