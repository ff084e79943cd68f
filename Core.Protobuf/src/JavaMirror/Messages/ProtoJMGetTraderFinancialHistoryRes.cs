/*
 * Response message listing ProtoJMFinancialHistory entries in repeated field 2 beside the payload
 * type. It mirrors the provider financial history response except for the list's name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.JavaMirror.Messages
{
    [ProtoContract()]
    [DebuggerDisplay("FinancialHistory:{FinancialHistory}")]
    public partial class ProtoJMGetTraderFinancialHistoryRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoJMPayloadType.PROTO_JM_GET_TRADER_FINANCIAL_HISTORY_RES)]
        public ProtoJMPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoJMPayloadType.PROTO_JM_GET_TRADER_FINANCIAL_HISTORY_RES; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoJMPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Get-only and created empty, so callers add to it rather than replace it. protobuf-net
        /// appends each decoded entry, so reading into an instance that already holds items extends
        /// the list instead of clearing it.
        /// </summary>
        [ProtoMember(2, Name = @"financialHistory")]
        public List<ProtoJMFinancialHistory> FinancialHistory { get; } = new List<ProtoJMFinancialHistory>();

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .ListProperty(FinancialHistory, nameof(FinancialHistory));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
