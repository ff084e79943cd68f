/*
 * A protobuf-net request carrying a payload type tag and an optional application id string.
 * Unknown fields are kept in the extension object for round trips. The debugger display shows only
 * the id.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    [DebuggerDisplay("ApplicationId:{ApplicationId}")]
    public partial class ProtoCIDAllowedApplicationVersionReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCIDPayloadType.PROTO_CID_ALLOWED_APPLICATION_VERSION_REQ)]
        public ProtoCIDPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCIDPayloadType.PROTO_CID_ALLOWED_APPLICATION_VERSION_REQ; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCIDPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Null means absent: ShouldSerializeApplicationId returns false and field 2 is skipped.
        /// ResetApplicationId restores that state by assigning null.
        /// </summary>
        [ProtoMember(2, Name = @"applicationId")]
        public string ApplicationId { get; set; }
        public bool ShouldSerializeApplicationId() => ApplicationId != null;
        public void ResetApplicationId() => ApplicationId = null;

        /// <summary>
        /// Only ApplicationId reaches the log builder. The payload type is left out, and a null id
        /// is passed as it is.
        /// </summary>
        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(ApplicationId, nameof(ApplicationId));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
