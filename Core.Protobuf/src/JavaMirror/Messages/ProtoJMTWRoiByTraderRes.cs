/*
 * Returns trader time-weighted ROI entries as a repeated ProtoJMTWRoiByTrader field under the
 * trader ROI response payload type.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.JavaMirror.Messages
{
    [ProtoContract()]
    public partial class ProtoJMTWRoiByTraderRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoJMPayloadType.PROTO_JMTW_ROI_BY_TRADER_RES)]
        public ProtoJMPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoJMPayloadType.PROTO_JMTW_ROI_BY_TRADER_RES; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoJMPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Holds entries in wire order; each element is a ProtoJMTWRoiByTrader with its own
        /// required timestamp and value, and an empty list encodes to nothing.
        /// </summary>
        [ProtoMember(2, Name = @"roi")]
        public List<ProtoJMTWRoiByTrader> Roi { get; } = new List<ProtoJMTWRoiByTrader>();

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .ListProperty(Roi, nameof(Roi));
        }
        /// <summary>
        /// Casts the possibly defaulted enum to uint so the response can be handled through
        /// IHasPayloadType.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
