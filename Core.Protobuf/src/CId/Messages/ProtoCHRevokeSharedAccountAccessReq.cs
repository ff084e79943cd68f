/*
 * Request naming one trader account by id next to its payload type. The id is required, and both
 * the log and the debugger display show it.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    [DebuggerDisplay("PellaroTraderAccountId:{PellaroTraderAccountId}")]
    public partial class ProtoCHRevokeSharedAccountAccessReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        /// <summary>
        /// Unknown fields are kept here so a re-serialized request still carries them.
        /// </summary>
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Falls back to the DefaultValue constant while unset, and ShouldSerializePayloadType then
        /// leaves field 1 out.
        /// </summary>
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCIDPayloadType.PROTO_CH_REVOKE_SHARED_ACCOUNT_ACCESS_REQ)]
        public ProtoCIDPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCIDPayloadType.PROTO_CH_REVOKE_SHARED_ACCOUNT_ACCESS_REQ; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCIDPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Required, so field 2 is written even when the id is zero, which is the value of a fresh
        /// instance.
        /// </summary>
        [ProtoMember(2, Name = @"pellaroTraderAccountId", IsRequired = true)]
        public long PellaroTraderAccountId { get; set; }

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(PellaroTraderAccountId, nameof(PellaroTraderAccountId));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
