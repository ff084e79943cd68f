/*
 * Reply holding one optional nested ProtoDeal after its payload type. Logging hands the whole deal
 * to a single Property call.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    /// <summary>The deal asked for.</summary>
    [ProtoContract()]
    public partial class ProtoTraderGetDealRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Reads as the get-deal response code while unset, and is not written in that state.
        /// </summary>
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_TRADER_GET_DEAL_RES)]
        public ProtoCSPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_TRADER_GET_DEAL_RES; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Null means no deal: the field is left off the wire and reads back as null, so callers
        /// must check it before use.
        /// </summary>
        [ProtoMember(2, Name = @"deal")]
        public ProtoDeal Deal { get; set; }
        public bool ShouldSerializeDeal() => Deal != null;
        public void ResetDeal() => Deal = null;

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(Deal, nameof(Deal));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
