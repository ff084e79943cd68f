/*
 * Protobuf enum of result codes, numbered 1 to 8, mixing PascalCase and underscore names.
 */
using ProtoBuf;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    public enum ProtoResultCode
    {
        InvalidClient = 1,
        InvalidSessionTraderLogin = 2,
        Directory_error = 3,
        Invalid_request = 4,
        Authentication_failed = 5,
        Try_later = 6,
        Try_again = 7,
        Capacity_limit = 8,
    }
}
