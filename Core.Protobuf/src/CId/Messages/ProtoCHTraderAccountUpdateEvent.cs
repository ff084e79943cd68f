/*
 * Pushes a change to one trader account: field 2 names the update action and field 3 carries the
 * account itself, and both are reported to the log builder. The payload type defaults to
 * PROTO_CH_TRADER_ACCOUNT_UPDATE_EVENT while unset.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    [DebuggerDisplay("Action:{Action};PellaroTraderAccount:{PellaroTraderAccount}")]
    public partial class ProtoCHTraderAccountUpdateEvent : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCIDPayloadType.PROTO_CH_TRADER_ACCOUNT_UPDATE_EVENT)]
        public ProtoCIDPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCIDPayloadType.PROTO_CH_TRADER_ACCOUNT_UPDATE_EVENT; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCIDPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Required, so the action is always written. The initializer starts it at ADD, which means
        /// a new event announces an addition unless Action is changed.
        /// </summary>
        [ProtoMember(2, Name = @"action", IsRequired = true)]
        public ProtoCHTraderAccountUpdateAction Action { get; set; } = ProtoCHTraderAccountUpdateAction.ADD;

        /// <summary>
        /// Optional nested account, omitted when null, in which case a reader gets the action with
        /// no account attached.
        /// </summary>
        [ProtoMember(3, Name = @"pellaroTraderAccount")]
        public ProtoCHPellaroTraderAccount PellaroTraderAccount { get; set; }
        public bool ShouldSerializePellaroTraderAccount() => PellaroTraderAccount != null;
        public void ResetPellaroTraderAccount() => PellaroTraderAccount = null;

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(Action, nameof(Action))
                .Property(PellaroTraderAccount, nameof(PellaroTraderAccount));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
