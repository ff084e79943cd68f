/*
 * Without members, every value of this type, 0 included, is unnamed.
 */
using ProtoBuf;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    public enum ProtoCIDPellaroForexExperienceInYears
    {
    }
}
