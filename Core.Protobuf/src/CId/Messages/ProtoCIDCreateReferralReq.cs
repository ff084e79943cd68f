/*
 * Describes a request with an optional environment name, an optional plant id and a required
 * numeric trader id. Unknown fields are preserved through extension data, and the payload type
 * falls back to the _REQ constant when unset.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    [DebuggerDisplay("IbEnvironmentName:{IbEnvironmentName};PlantId:{PlantId};TraderId:{TraderId}")]
    public partial class ProtoCIDCreateReferralReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCIDPayloadType.PROTO_CID_CREATE_REFERRAL_REQ)]
        public ProtoCIDPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCIDPayloadType.PROTO_CID_CREATE_REFERRAL_REQ; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCIDPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"ibEnvironmentName")]
        public string IbEnvironmentName { get; set; }
        /// <summary>
        /// Null means the field is omitted; ResetIbEnvironmentName returns it to that state.
        /// </summary>
        public bool ShouldSerializeIbEnvironmentName() => IbEnvironmentName != null;
        public void ResetIbEnvironmentName() => IbEnvironmentName = null;

        [ProtoMember(3, Name = @"plantId")]
        public string PlantId { get; set; }
        /// <summary>
        /// Checks only for null, so an empty plant id is still sent.
        /// </summary>
        public bool ShouldSerializePlantId() => PlantId != null;
        public void ResetPlantId() => PlantId = null;

        /// <summary>
        /// This long is required and has no ShouldSerialize method, so 0 is still written. A caller
        /// that never sets it sends trader id 0.
        /// </summary>
        [ProtoMember(4, Name = @"traderId", IsRequired = true)]
        public long TraderId { get; set; }

        /// <summary>
        /// Logs all three fields with Property; none goes through SecureProperty.
        /// </summary>
        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(IbEnvironmentName, nameof(IbEnvironmentName))
                .Property(PlantId, nameof(PlantId))
                .Property(TraderId, nameof(TraderId));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
