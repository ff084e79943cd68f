/*
 * A request message holding a payload type and a required position id. The payload type is
 * optional and falls back to PROTO_POSITION_DETAILS_REQ when unset. IHasPayloadType exposes that
 * fallback as a uint. ProtoPositionDetailsRes carries the same PositionId field next to its deal
 * list.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    /// <summary>Asks for the deals of one position.</summary>
    [ProtoContract()]
    public partial class ProtoPositionDetailsReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_POSITION_DETAILS_REQ)]
        public ProtoCSPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_POSITION_DETAILS_REQ; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Required, so protobuf-net writes it even when it is 0; Log shows only this field, not
        /// the payload type.
        /// </summary>
        [ProtoMember(2, Name = @"positionId", IsRequired = true)]
        public long PositionId { get; set; }

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(PositionId, nameof(PositionId));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
