/*
 * Lists three update kinds as protobuf enum values 1 to 3, with no zero member.
 */
using ProtoBuf;

namespace Core.Protobuf.JavaMirror.Messages
{
    [ProtoContract()]
    public enum ProtoCHStrategyProviderUpdateAction
    {
        CHSTRATEGY_PROVIDER_UPDATE_CREATED = 1,
        CHSTRATEGY_PROVIDER_UPDATE_DELETED = 2,
        CHSTRATEGY_PROVIDER_UPDATE_MODIFIED = 3,
    }
}
