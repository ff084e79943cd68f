/*
 * Declares a protobuf enum whose single member is encoded as 1.
 */
using ProtoBuf;

namespace Core.Protobuf.Social
{
    [ProtoContract()]
    public enum ProtoSLFileType
    {
        BACKTESTING_REPORT_FULL = 1,
    }
}
