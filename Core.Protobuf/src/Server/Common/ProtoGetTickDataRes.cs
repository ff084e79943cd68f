/*
 * Returns one chunk of tick data: the TickData list plus a required HasMore flag. It implements
 * IChunkyListResponse<ProtoTickData> and exposes the list through GetItems, so code written
 * against that interface can read the items without knowing this concrete type.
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
    [DebuggerDisplay("HasMore:{HasMore};TickData:{TickData}")]
    public partial class ProtoGetTickDataRes : IExtensible, ILoggableProtoObject, IHasPayloadType, IChunkyListResponse<ProtoTickData>
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_GET_TICK_DATA_RES)]
        public ProtoCSPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_GET_TICK_DATA_RES; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"tickData")]
        public List<ProtoTickData> TickData { get; } = new List<ProtoTickData>();

        /// <summary>
        /// HasMore is required, so false is still written explicitly rather than left to the
        /// default.
        /// </summary>
        [ProtoMember(3, Name = @"hasMore", IsRequired = true)]
        public bool HasMore { get; set; }

        /// <summary>
        /// Returns the live TickData list, not a copy, so changes made through the interface show
        /// up in the message itself.
        /// </summary>
        IList<ProtoTickData> IChunkyListResponse<ProtoTickData>.GetItems() => TickData;

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(HasMore, nameof(HasMore))
                .ListProperty(TickData, nameof(TickData));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
