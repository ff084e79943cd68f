/*
 * A request with an optional broker name in field 2 and a repeated symbol list in field 3 next to
 * payload-type field 1, which defaults to PROTO_CID_GET_AUTOCHARTIST_REQ; unlike the simpler
 * messages here, its Log writes both fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    [DebuggerDisplay("BrokerName:{BrokerName};Symbol:{Symbol}")]
    public partial class ProtoCIDGetAutochartistReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCIDPayloadType.PROTO_CID_GET_AUTOCHARTIST_REQ)]
        public ProtoCIDPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCIDPayloadType.PROTO_CID_GET_AUTOCHARTIST_REQ; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCIDPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"brokerName")]
        public string BrokerName { get; set; }
        /// <summary>
        /// The name is written only when it is non-null, so an empty string still counts as set;
        /// ResetBrokerName sets it back to null, which drops field 2.
        /// </summary>
        public bool ShouldSerializeBrokerName() => BrokerName != null;
        public void ResetBrokerName() => BrokerName = null;

        /// <summary>
        /// Get-only and created with the instance, so it is never null; protobuf-net adds received
        /// entries to it when reading, and an empty list writes nothing for field 3.
        /// </summary>
        [ProtoMember(3, Name = @"symbol")]
        public List<string> Symbol { get; } = new List<string>();

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            // Logs the name and every symbol in the list, while the payload type is left out.
            builder
                .Property(BrokerName, nameof(BrokerName))
                .ListProperty(Symbol, nameof(Symbol));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
