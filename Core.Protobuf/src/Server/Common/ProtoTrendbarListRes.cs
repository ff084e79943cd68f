/*
 * Response carrying a bar type and a repeated list of bars. Protobuf-net writes each bar as its
 * own tag-3 entry after the required type under tag 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    [DebuggerDisplay("Trendbar:{Trendbar};Type:{Type}")]
    public partial class ProtoTrendbarListRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_TRENDBAR_LIST_RES)]
        public ProtoCSPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_TRENDBAR_LIST_RES; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"type", IsRequired = true)]
        public ProtoTrendbarType Type { get; set; } = ProtoTrendbarType.HaTrendbarType;

        /// <summary>
        /// The list is get-only and created empty, so it is never null, and decoding appends into
        /// it. An empty list writes no tag-3 entries, so an empty list and an absent one look the
        /// same on the wire.
        /// </summary>
        [ProtoMember(3, Name = @"trendbar")]
        public List<ProtoTrendbar> Trendbar { get; } = new List<ProtoTrendbar>();

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            // Logging covers the bar list and the type but not the payload type.
            builder
                .ListProperty(Trendbar, nameof(Trendbar))
                .Property(Type, nameof(Type));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
