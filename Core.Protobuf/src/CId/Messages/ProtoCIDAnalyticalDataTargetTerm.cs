/*
 * A wire enum with members 1 and 2; zero names no member.
 */
using ProtoBuf;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    public enum ProtoCIDAnalyticalDataTargetTerm
    {
        CIdTcSignalTargetTermShort = 1,
        CIdTcSignalTargetTermMedium = 2,
    }
}
