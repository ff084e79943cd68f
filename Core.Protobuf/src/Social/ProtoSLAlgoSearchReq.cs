/*
 * Defines a search request: a payload type defaulting to PROTO_SL_ALGO_SEARCH_REQ, a repeated list
 * of algorithm ids, a required user id and a required invitee flag. Log writes the id list through
 * ListProperty and the two scalars through Property. The type is reported numerically via
 * IHasPayloadType.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Social
{
    [ProtoContract()]
    [DebuggerDisplay("AlgorithmId:{AlgorithmId};AvailableForInvitees:{AvailableForInvitees};UserId:{UserId}")]
    public partial class ProtoSLAlgoSearchReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoSocialPayloadType.PROTO_SL_ALGO_SEARCH_REQ)]
        public ProtoSocialPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoSocialPayloadType.PROTO_SL_ALGO_SEARCH_REQ; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoSocialPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Has no ShouldSerialize method. Each element is written as its own field 2 entry.
        /// </summary>
        [ProtoMember(2, Name = @"algorithmId")]
        public long[] AlgorithmId { get; set; }

        /// <summary>
        /// Required, so field 3 is always written, including a UserId of 0.
        /// </summary>
        [ProtoMember(3, Name = @"userId", IsRequired = true)]
        public long UserId { get; set; }

        /// <summary>
        /// Also required, so false is still sent as field 4 rather than omitted.
        /// </summary>
        [ProtoMember(4, Name = @"availableForInvitees", IsRequired = true)]
        public bool AvailableForInvitees { get; set; }

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .ListProperty(AlgorithmId, nameof(AlgorithmId))
                .Property(AvailableForInvitees, nameof(AvailableForInvitees))
                .Property(UserId, nameof(UserId));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
