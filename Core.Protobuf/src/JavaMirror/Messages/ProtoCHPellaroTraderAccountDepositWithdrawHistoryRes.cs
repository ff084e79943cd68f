/*
 * Reply message with a payload type at tag 1, falling back to
 * PROTO_CH_PELLARO_TRADER_ACCOUNT_DEPOSIT_WITHDRAW_HISTORY_RES, and a repeated list of
 * ProtoDepositWithdraw entries at tag 2; logging records the list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
using Core.Protobuf.Common;
using Core.Protobuf.Server.Common;

namespace Core.Protobuf.JavaMirror.Messages
{
    [ProtoContract()]
    public partial class ProtoCHPellaroTraderAccountDepositWithdrawHistoryRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoJMPayloadType.PROTO_CH_PELLARO_TRADER_ACCOUNT_DEPOSIT_WITHDRAW_HISTORY_RES)]
        public ProtoJMPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoJMPayloadType.PROTO_CH_PELLARO_TRADER_ACCOUNT_DEPOSIT_WITHDRAW_HISTORY_RES; set => __pbn__PayloadType = value; }
        /// <summary>
        /// False until the type is assigned, so a new reply writes only its list entries.
        /// </summary>
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoJMPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Get-only and created empty, so it is never null; protobuf-net adds decoded entries to
        /// this list, and an empty list writes nothing for tag 2.
        /// </summary>
        [ProtoMember(2, Name = @"depositWithdraw")]
        public List<ProtoDepositWithdraw> DepositWithdraw { get; } = new List<ProtoDepositWithdraw>();

        /// <summary>
        /// Logs the deposit and withdraw entries through ListProperty; the payload type is not
        /// logged.
        /// </summary>
        void ILoggableProtoObject.Log(IProtoLogBuilder builder) => builder.ListProperty(DepositWithdraw, nameof(DepositWithdraw));
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
