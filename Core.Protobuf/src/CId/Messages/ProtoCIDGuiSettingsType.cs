/*
 * Lists the two settings kinds a settings-version request can name.
 */
using ProtoBuf;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    public enum ProtoCIDGuiSettingsType
    {
        Kyc = 1,
        CidGuiSettingsTypeBUILTIN = 2,
    }
}
