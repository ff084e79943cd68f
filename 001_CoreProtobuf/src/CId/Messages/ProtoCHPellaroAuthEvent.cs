using System;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    [DebuggerDisplay("KeepLoggedIn:{KeepLoggedIn};Profile:{Profile}")]
    public partial class ProtoCHPellaroAuthEvent : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCIDPayloadType.PROTO_CH_PELLARO_AUTH_EVENT)]
        public ProtoCIDPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCIDPayloadType.PROTO_CH_PELLARO_AUTH_EVENT; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCIDPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"profile")]
        public ProtoCHPellaroProfile Profile { get; set; }
        public bool ShouldSerializeProfile() => Profile != null;
        public void ResetProfile() => Profile = null;

        [ProtoMember(3, Name = @"keepLoggedIn", IsRequired = true)]
        public bool KeepLoggedIn { get; set; }

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(KeepLoggedIn, nameof(KeepLoggedIn))
                .Property(Profile, nameof(Profile));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
