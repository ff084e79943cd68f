/*
 * Returns one chunk of ProtoLightClosingDeal items with a HasMore flag. The payload type reads as
 * PROTO_LIGHT_DEAL_LIST_RES while unset. IChunkyListResponse exposes the very same list, so paging
 * code and the message share one collection.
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
    [DebuggerDisplay("Deal:{Deal};HasMore:{HasMore}")]
    public partial class ProtoLightDealListRes : IExtensible, ILoggableProtoObject, IHasPayloadType, IChunkyListResponse<ProtoLightClosingDeal>
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_LIGHT_DEAL_LIST_RES)]
        public ProtoCSPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_LIGHT_DEAL_LIST_RES; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Never null: the list exists from construction, and reading fills it in place. An empty
        /// list writes nothing.
        /// </summary>
        [ProtoMember(2, Name = @"deal")]
        public List<ProtoLightClosingDeal> Deal { get; } = new List<ProtoLightClosingDeal>();

        /// <summary>
        /// Required, so it is always written, including when it is false.
        /// </summary>
        [ProtoMember(3, Name = @"hasMore", IsRequired = true)]
        public bool HasMore { get; set; }

        /// <summary>
        /// No copy is made, so clearing the result also empties Deal.
        /// </summary>
        IList<ProtoLightClosingDeal> IChunkyListResponse<ProtoLightClosingDeal>.GetItems() => Deal;

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .ListProperty(Deal, nameof(Deal))
                .Property(HasMore, nameof(HasMore));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
