/*
 * Requests trader time-weighted ROI between FromTimestamp and ToTimestamp for the ProtoJMTrader
 * entries in Trader; both timestamps are required, while the trader list is a repeated field.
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
    [DebuggerDisplay("FromTimestamp:{FromTimestamp};ToTimestamp:{ToTimestamp};Trader:{Trader}")]
    public partial class ProtoJMTWRoiByTraderReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoJMPayloadType.PROTO_JMTW_ROI_BY_TRADER_REQ)]
        public ProtoJMPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoJMPayloadType.PROTO_JMTW_ROI_BY_TRADER_REQ; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoJMPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Required, so written even when 0; ToTimestamp below is required in the same way.
        /// </summary>
        [ProtoMember(2, Name = @"fromTimestamp", IsRequired = true)]
        public long FromTimestamp { get; set; }

        [ProtoMember(3, Name = @"toTimestamp", IsRequired = true)]
        public long ToTimestamp { get; set; }

        /// <summary>
        /// Getter-only, so callers add traders to the existing list rather than assigning one; an
        /// empty list sends no trader entries.
        /// </summary>
        [ProtoMember(4, Name = @"trader")]
        public List<ProtoJMTrader> Trader { get; } = new List<ProtoJMTrader>();

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            // Logs the two bounds before the trader list, in the same order as the DebuggerDisplay
            // text.
            builder
                .TimestampProperty(FromTimestamp, nameof(FromTimestamp))
                .TimestampProperty(ToTimestamp, nameof(ToTimestamp))
                .ListProperty(Trader, nameof(Trader));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
