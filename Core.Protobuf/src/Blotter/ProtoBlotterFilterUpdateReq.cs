/*
 * Sends a ProtoBlotterFilter under PROTO_BLOTTER_FILTER_UPDATE_REQ, with an optional broker name
 * for signal data. Each data field has a ShouldSerialize method that protobuf-net consults, so a
 * null filter or a null name is not written. The payload type follows the nullable-default pattern
 * of the other blotter messages. Log records the broker name before the filter.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Blotter
{
    [ProtoContract()]
    [DebuggerDisplay("BrokerNameForSignalData:{BrokerNameForSignalData};Filter:{Filter}")]
    public partial class ProtoBlotterFilterUpdateReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoBlotterPayloadType.PROTO_BLOTTER_FILTER_UPDATE_REQ)]
        public ProtoBlotterPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoBlotterPayloadType.PROTO_BLOTTER_FILTER_UPDATE_REQ; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoBlotterPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"filter")]
        public ProtoBlotterFilter Filter { get; set; }
        public bool ShouldSerializeFilter() => Filter != null;
        public void ResetFilter() => Filter = null;

        /// <summary>
        /// This name is field 3 here but field 2 in ProtoBlotterFilterGetReq, so code that copies
        /// it between the two must go by property, not by field number.
        /// </summary>
        [ProtoMember(3, Name = @"brokerNameForSignalData")]
        public string BrokerNameForSignalData { get; set; }
        public bool ShouldSerializeBrokerNameForSignalData() => BrokerNameForSignalData != null;
        public void ResetBrokerNameForSignalData() => BrokerNameForSignalData = null;

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(BrokerNameForSignalData, nameof(BrokerNameForSignalData))
                .Property(Filter, nameof(Filter));
        }
        /// <summary>
        /// Yields 8003 by default.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
