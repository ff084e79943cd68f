/*
 * Carries a strategy provider search request made of Skip and Limit counts, a SortingType and a
 * set of text and integer criteria, all of them optional on the wire. The payload type defaults to
 * the search request value.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.JavaMirror.Messages
{
    [ProtoContract()]
    public partial class ProtoJMStrategyProviderSearchReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoJMPayloadType.PROTO_JM_STRATEGY_PROVIDER_SEARCH_REQ)]
        public ProtoJMPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoJMPayloadType.PROTO_JM_STRATEGY_PROVIDER_SEARCH_REQ; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoJMPayloadType? __pbn__PayloadType;

        /// <summary>
        /// None of these members is required, so protobuf-net leaves a zero number or a null string
        /// off the wire and the reader gets the same default back; to the receiver a zero and an
        /// absent field look alike.
        /// </summary>
        [ProtoMember(2, Name = @"skip")]
        public int Skip { get; set; }

        [ProtoMember(3, Name = @"limit")]
        public int Limit { get; set; }

        [ProtoMember(4, Name = @"sortingType")]
        public ProtoJMSearchSortingType SortingType { get; set; }

        [ProtoMember(5, Name = @"searchText")]
        public string SearchText { get; set; }

        [ProtoMember(6, Name = @"userId")]
        public long UserId { get; set; }

        [ProtoMember(7, Name = @"brokerName")]
        public string BrokerName { get; set; }

        [ProtoMember(8, Name = @"accountType")]
        public int AccountType { get; set; }

        [ProtoMember(9, Name = @"age")]
        public int Age { get; set; }

        [ProtoMember(10, Name = @"roi")]
        public int Roi { get; set; }

        [ProtoMember(11, Name = @"roiPeriod")]
        public int RoiPeriod { get; set; }

        [ProtoMember(12, Name = @"followersAmount")]
        public int FollowersAmount { get; set; }

        [ProtoMember(13, Name = @"fundsInManagement")]
        public int FundsInManagement { get; set; }

        /// <summary>
        /// Writes nothing to the builder, so none of the search criteria appear when this message
        /// is logged.
        /// </summary>
        void ILoggableProtoObject.Log(IProtoLogBuilder builder) { }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
