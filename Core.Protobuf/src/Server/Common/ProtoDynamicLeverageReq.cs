/*
 * Request message with one required symbol id and a payload type that reads as
 * PROTO_DYNAMIC_LEVERAGE_REQ until set; IHasPayloadType returns that value cast to uint.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    /// <summary>Asks for the leverage tiers of a symbol.</summary>
    [ProtoContract()]
    public partial class ProtoDynamicLeverageReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Because of the fallback, a new request already reports the right type. The field is sent
        /// only after an explicit assignment, since ShouldSerializePayloadType checks the backing
        /// field.
        /// </summary>
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_DYNAMIC_LEVERAGE_REQ)]
        public ProtoCSPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_DYNAMIC_LEVERAGE_REQ; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"symbolId", IsRequired = true)]
        public long SymbolId { get; set; }

        /// <summary>
        /// Only SymbolId is logged.
        /// </summary>
        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(SymbolId, nameof(SymbolId));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
