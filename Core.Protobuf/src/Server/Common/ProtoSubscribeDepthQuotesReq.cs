/*
 * Asks for depth quotes on any number of symbols. The body is just a payload type, which defaults
 * to PROTO_SUBSCRIBE_DEPTH_QUOTES_REQ, and a repeated SymbolId field. Callers fill the get-only
 * list and serialize the message.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    /// <summary>Subscribes to the depth quotes of symbols; ProtoDepthEvent follows.</summary>
    [ProtoContract()]
    public partial class ProtoSubscribeDepthQuotesReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_SUBSCRIBE_DEPTH_QUOTES_REQ)]
        public ProtoCSPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_SUBSCRIBE_DEPTH_QUOTES_REQ; set => __pbn__PayloadType = value; }
        /// <summary>
        /// A new request leaves field 1 off the wire. The receiver's getter still returns the
        /// depth-quote constant.
        /// </summary>
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Each id is written as its own field-2 entry. An empty list sends no ids at all, and
        /// duplicates are kept as given.
        /// </summary>
        [ProtoMember(2, Name = @"symbolId")]
        public List<long> SymbolId { get; } = new List<long>();

        /// <summary>
        /// Logs only the id list.
        /// </summary>
        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .ListProperty(SymbolId, nameof(SymbolId));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
