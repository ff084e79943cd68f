/*
 * Returns GUI settings as raw bytes together with a version string, both optional and omitted when
 * null. The DebuggerDisplay string and Log show the version and the settings. Property names in
 * the DebuggerDisplay string must be kept in step by hand.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    [DebuggerDisplay("CurrentVersion:{CurrentVersion};Settings:{Settings}")]
    public partial class ProtoCIDGetGuiSettingsRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCIDPayloadType.PROTO_CID_GET_GUI_SETTINGS_RES)]
        public ProtoCIDPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCIDPayloadType.PROTO_CID_GET_GUI_SETTINGS_RES; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCIDPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"settings")]
        public byte[] Settings { get; set; }
        /// <summary>
        /// Only a null array suppresses field 2. A zero-length array is still written as an empty
        /// bytes field, so "no settings" (null) and "empty settings" produce different messages.
        /// </summary>
        public bool ShouldSerializeSettings() => Settings != null;
        public void ResetSettings() => Settings = null;

        [ProtoMember(3, Name = @"currentVersion")]
        public string CurrentVersion { get; set; }
        /// <summary>
        /// CurrentVersion follows the same rule: null omits field 3, while an empty string is sent.
        /// </summary>
        public bool ShouldSerializeCurrentVersion() => CurrentVersion != null;
        public void ResetCurrentVersion() => CurrentVersion = null;

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(CurrentVersion, nameof(CurrentVersion))
                .Property(Settings, nameof(Settings));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
