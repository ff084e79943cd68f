/*
 * Defines a protobuf-net response with only a payload type field. Undeclared wire fields are kept
 * in extension data so they survive a round trip.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.JavaMirror.Messages
{
    [ProtoContract()]
    public partial class ProtoJMManagerGetCollBalanceHistoryRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoJMPayloadType.PROTO_JM_MANAGER_GET_COLL_BALANCE_HISTORY_RES)]
        public ProtoJMPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoJMPayloadType.PROTO_JM_MANAGER_GET_COLL_BALANCE_HISTORY_RES; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoJMPayloadType? __pbn__PayloadType;

        void ILoggableProtoObject.Log(IProtoLogBuilder builder) { }
        /// <summary>
        /// This is the numeric form of PayloadType, so code that only knows IHasPayloadType can
        /// still tell this response apart from others.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
