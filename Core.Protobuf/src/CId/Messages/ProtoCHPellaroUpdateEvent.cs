/*
 * Event carrying one nested profile next to its payload type. Both fields are written only when
 * set, and the log and debugger views show the profile.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    [DebuggerDisplay("Profile:{Profile}")]
    public partial class ProtoCHPellaroUpdateEvent : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        /// <summary>
        /// Unknown fields from the wire, kept for re-serialization and allocated on demand.
        /// </summary>
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// While unset, the getter supplies the DefaultValue constant and
        /// ShouldSerializePayloadType keeps field 1 off the wire.
        /// </summary>
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCIDPayloadType.PROTO_CH_PELLARO_UPDATE_EVENT)]
        public ProtoCIDPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCIDPayloadType.PROTO_CH_PELLARO_UPDATE_EVENT; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCIDPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"profile")]
        public ProtoCHPellaroProfile Profile { get; set; }
        /// <summary>
        /// A null profile is omitted from the output. ResetProfile sets it back to null.
        /// </summary>
        public bool ShouldSerializeProfile() => Profile != null;
        public void ResetProfile() => Profile = null;

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(Profile, nameof(Profile));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
