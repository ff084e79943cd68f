/*
 * Declares a protobuf-net request that carries a trader account id (field 2) and a hidden flag
 * (field 3) with its payload type (field 1). Both data fields appear in the debugger display and
 * in the log.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    [DebuggerDisplay("IsHidden:{IsHidden};PellaroTraderAccountId:{PellaroTraderAccountId}")]
    public partial class ProtoCIDHidePellaroTraderAccountReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCIDPayloadType.PROTO_CID_HIDE_PELLARO_TRADER_ACCOUNT_REQ)]
        public ProtoCIDPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCIDPayloadType.PROTO_CID_HIDE_PELLARO_TRADER_ACCOUNT_REQ; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCIDPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Required, so protobuf-net writes the id even when it is 0. A zero id is sent rather than
        /// omitted.
        /// </summary>
        [ProtoMember(2, Name = @"pellaroTraderAccountId", IsRequired = true)]
        public long PellaroTraderAccountId { get; set; }

        /// <summary>
        /// Also required, so false is written explicitly. Unhiding is therefore carried as a
        /// present false value, not as an absent field.
        /// </summary>
        [ProtoMember(3, Name = @"isHidden", IsRequired = true)]
        public bool IsHidden { get; set; }

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            // Logs IsHidden before the id, which is the reverse of field order.
            builder
                .Property(IsHidden, nameof(IsHidden))
                .Property(PellaroTraderAccountId, nameof(PellaroTraderAccountId));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
