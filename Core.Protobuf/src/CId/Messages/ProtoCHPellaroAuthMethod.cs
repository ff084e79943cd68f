/*
 * Lists the authentication methods, numbered from 1; Email is the fallback in
 * ProtoCHPellaroAuthEvent.
 */
using ProtoBuf;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    public enum ProtoCHPellaroAuthMethod
    {
        Email = 1,
        Facebook = 2,
        Google = 3,
        Apple = 4,
        OAuth = 5,
    }
}
