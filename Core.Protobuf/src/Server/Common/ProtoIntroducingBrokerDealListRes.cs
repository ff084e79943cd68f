/*
 * Carries one page of introducing-broker deals and a HasMore flag. IChunkyListResponse exposes the
 * items, so paging code can read them without knowing this concrete type. The payload type reads
 * as PROTO_INTRODUCING_BROKER_DEAL_LIST_RES while unset. Log records both the list and the flag.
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
    public partial class ProtoIntroducingBrokerDealListRes : IExtensible, ILoggableProtoObject, IHasPayloadType, IChunkyListResponse<ProtoIntroducingBrokerDeal>
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_INTRODUCING_BROKER_DEAL_LIST_RES)]
        public ProtoCSPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_INTRODUCING_BROKER_DEAL_LIST_RES; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        /// <summary>
        /// The list is created with the object and has no setter, so it is never null. Reading
        /// appends into it, and an empty list puts nothing on the wire.
        /// </summary>
        [ProtoMember(2, Name = @"deal")]
        public List<ProtoIntroducingBrokerDeal> Deal { get; } = new List<ProtoIntroducingBrokerDeal>();

        /// <summary>
        /// Required, so false is written explicitly rather than left out.
        /// </summary>
        [ProtoMember(3, Name = @"hasMore", IsRequired = true)]
        public bool HasMore { get; set; }

        /// <summary>
        /// Hands back the same list instance, not a copy, so items added here become part of Deal.
        /// </summary>
        IList<ProtoIntroducingBrokerDeal> IChunkyListResponse<ProtoIntroducingBrokerDeal>.GetItems() => Deal;

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .ListProperty(Deal, nameof(Deal))
                .Property(HasMore, nameof(HasMore));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
