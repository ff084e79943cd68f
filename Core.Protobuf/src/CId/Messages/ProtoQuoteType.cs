/*
 * Quote side as a protobuf enum, numbered from 1, with 0 undefined.
 */
using ProtoBuf;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    public enum ProtoQuoteType
    {
        Ask = 1,
        Bid = 2,
    }
}
