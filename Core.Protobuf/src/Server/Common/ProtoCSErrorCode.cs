/*
 * Protobuf enum of two error codes, an unauthorized client call and a host that cannot be reached,
 * starting at 1.
 */
using ProtoBuf;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    public enum ProtoCSErrorCode
    {
        BE_UNAUTHORIZED_CLIENT_CALL = 1,
        BE_CANT_CONNECT_TO_HOST = 2,
    }
}
