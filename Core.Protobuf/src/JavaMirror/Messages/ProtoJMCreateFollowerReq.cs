/*
 * Requests a new follower for a strategy provider, carrying the deposit, trader login, plant,
 * invite link details and AccountSlEquityThreshold. Numeric and boolean fields are required and
 * always written, even as 0 or false. PlantId and InviteLinkCode are optional strings written only
 * when non-null. Log records every data field, and the payload type is exposed as a number through
 * IHasPayloadType.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.JavaMirror.Messages
{
    [ProtoContract()]
    [DebuggerDisplay("AccountSlEquityThreshold:{AccountSlEquityThreshold};Deposit:{Deposit};InviteLinkCode:{InviteLinkCode};InviteLinkId:{InviteLinkId};NewWay:{NewWay};PlantId:{PlantId};StrategyProviderId:{StrategyProviderId};TraderLogin:{TraderLogin}")]
    public partial class ProtoJMCreateFollowerReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoJMPayloadType.PROTO_JM_CREATE_FOLLOWER_REQ)]
        public ProtoJMPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoJMPayloadType.PROTO_JM_CREATE_FOLLOWER_REQ; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoJMPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Required: protobuf-net writes it even when 0, so an unassigned id goes out as 0 rather
        /// than being omitted.
        /// </summary>
        [ProtoMember(2, Name = @"strategyProviderId", IsRequired = true)]
        public long StrategyProviderId { get; set; }

        [ProtoMember(3, Name = @"deposit", IsRequired = true)]
        public long Deposit { get; set; }

        [ProtoMember(4, Name = @"plantId")]
        public string PlantId { get; set; }
        /// <summary>
        /// Null means absent; an empty string is not null and is still written.
        /// </summary>
        public bool ShouldSerializePlantId() => PlantId != null;
        public void ResetPlantId() => PlantId = null;

        [ProtoMember(5, Name = @"traderLogin", IsRequired = true)]
        public long TraderLogin { get; set; }

        /// <summary>
        /// A plain required flag; false is still written on the wire.
        /// </summary>
        [ProtoMember(6, Name = @"newWay", IsRequired = true)]
        public bool NewWay { get; set; }

        [ProtoMember(7, Name = @"accountSlEquityThreshold", IsRequired = true)]
        public long AccountSlEquityThreshold { get; set; }

        /// <summary>
        /// Optional like PlantId. InviteLinkId beside it is required and goes out as 0 if never
        /// assigned.
        /// </summary>
        [ProtoMember(8, Name = @"inviteLinkCode")]
        public string InviteLinkCode { get; set; }
        public bool ShouldSerializeInviteLinkCode() => InviteLinkCode != null;
        public void ResetInviteLinkCode() => InviteLinkCode = null;

        [ProtoMember(9, Name = @"inviteLinkId", IsRequired = true)]
        public long InviteLinkId { get; set; }

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            // Logs all eight data fields in alphabetical order; the payload type is not among
            // them.
            builder
                .Property(AccountSlEquityThreshold, nameof(AccountSlEquityThreshold))
                .Property(Deposit, nameof(Deposit))
                .Property(InviteLinkCode, nameof(InviteLinkCode))
                .Property(InviteLinkId, nameof(InviteLinkId))
                .Property(NewWay, nameof(NewWay))
                .Property(PlantId, nameof(PlantId))
                .Property(StrategyProviderId, nameof(StrategyProviderId))
                .Property(TraderLogin, nameof(TraderLogin));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
