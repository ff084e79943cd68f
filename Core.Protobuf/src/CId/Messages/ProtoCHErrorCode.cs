/*
 * A wire enum of error codes in which no member has the value zero.
 */
using ProtoBuf;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    public enum ProtoCHErrorCode
    {
        BrokerNotFound = 1,
        IncorrectBrokerHost = 2,
    }
}
