/*
 * Models a one-field protobuf message; the payload type in field 1 reads as
 * PROTO_CID_MANAGER_USER_COMMENT_LIST_REQ whenever the backing nullable is empty.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    public partial class ProtoCIDManagerUserCommentListReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        /// <summary>
        /// Unknown incoming fields are kept here to be written back out.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCIDPayloadType.PROTO_CID_MANAGER_USER_COMMENT_LIST_REQ)]
        public ProtoCIDPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCIDPayloadType.PROTO_CID_MANAGER_USER_COMMENT_LIST_REQ; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        /// <summary>
        /// Resets to the unset state, so field 1 is omitted and the getter returns the default.
        /// </summary>
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCIDPayloadType? __pbn__PayloadType;

        void ILoggableProtoObject.Log(IProtoLogBuilder builder) { }
        /// <summary>
        /// Gives the enum's number.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
