/*
 * Event message for one required symbol id. It holds a list of ProtoDepthQuote entries and a list
 * of plain long values in DeletedQuotes, with a payload type that falls back to PROTO_DEPTH_EVENT.
 * Both lists are get-only and created with the instance.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    public partial class ProtoDepthEvent : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_DEPTH_EVENT)]
        public ProtoCSPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_DEPTH_EVENT; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"symbolId", IsRequired = true)]
        public long SymbolId { get; set; }

        /// <summary>
        /// Never null, so fill it with Add; an empty list writes nothing for field 3.
        /// </summary>
        [ProtoMember(3, Name = @"newQuotes")]
        public List<ProtoDepthQuote> NewQuotes { get; } = new List<ProtoDepthQuote>();

        /// <summary>
        /// Repeated long values written as field 4. No IsPacked is set, so protobuf-net writes each
        /// value as its own field.
        /// </summary>
        [ProtoMember(4, Name = @"deletedQuotes")]
        public List<long> DeletedQuotes { get; } = new List<long>();

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(SymbolId, nameof(SymbolId))
                .ListProperty(NewQuotes, nameof(NewQuotes))
                .ListProperty(DeletedQuotes, nameof(DeletedQuotes));
        }
        /// <summary>
        /// Reports PayloadType as a uint, with the fallback value when none was set.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
