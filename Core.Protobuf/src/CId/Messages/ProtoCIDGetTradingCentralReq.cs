/*
 * Declares a protobuf-net request that carries a repeated symbol list (field 2) and a required
 * term (field 3) next to the payload type (field 1). Its log hook records both data fields.
 */
using System.Collections.Generic;
using System;
using System.ComponentModel;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    public partial class ProtoCIDGetTradingCentralReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCIDPayloadType.PROTO_CID_GET_TRADING_CENTRAL_REQ)]
        public ProtoCIDPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCIDPayloadType.PROTO_CID_GET_TRADING_CENTRAL_REQ; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCIDPayloadType? __pbn__PayloadType;

        /// <summary>
        /// The list is created with the object and has no setter, so it is never null. Callers add
        /// to it, and an empty list puts nothing on the wire.
        /// </summary>
        [ProtoMember(2, Name = @"symbol")]
        public List<string> Symbol { get; } = new List<string>();

        /// <summary>
        /// IsRequired makes protobuf-net always write field 3, even when it still holds the
        /// CIdTcSignalTargetTermShort default set here.
        /// </summary>
        [ProtoMember(3, Name = @"term", IsRequired = true)]
        public ProtoCIDAnalyticalDataTargetTerm Term { get; set; } = ProtoCIDAnalyticalDataTargetTerm.CIdTcSignalTargetTermShort;

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .ListProperty(Symbol, nameof(Symbol))
                .Property(Term, nameof(Term));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
