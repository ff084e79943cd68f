/*
 * Request to change a position's stop loss, take profit and related flags, read and written by
 * protobuf-net. PositionId is required; the rest are optional nullable-backed fields whose
 * ShouldSerializeX methods decide what is written and logged. A sender can therefore change one
 * value without touching the others.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    public partial class ProtoAmendPositionSLTPReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        /// <summary>
        /// Keeps unknown wire fields; GetExtensionObject allocates it only on demand.
        /// </summary>
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Unset reads as PROTO_AMEND_POSITION_SLTP_REQ, the same value the DefaultValue attribute
        /// declares.
        /// </summary>
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_AMEND_POSITION_SLTP_REQ)]
        public ProtoCSPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_AMEND_POSITION_SLTP_REQ; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Required and plain, so it is always written, even when 0, and logged without a presence
        /// flag.
        /// </summary>
        [ProtoMember(2, Name = @"positionId", IsRequired = true)]
        public long PositionId { get; set; }

        /// <summary>
        /// Unset reads as 0. Use ShouldSerializeStopLoss to tell an omitted stop loss from an
        /// explicit 0, and ResetStopLoss to omit it again.
        /// </summary>
        [ProtoMember(3, Name = @"stopLoss")]
        public long StopLoss { get => __pbn__StopLoss.GetValueOrDefault(); set => __pbn__StopLoss = value; }
        public bool ShouldSerializeStopLoss() => __pbn__StopLoss != null;
        public void ResetStopLoss() => __pbn__StopLoss = null;
        private long? __pbn__StopLoss;

        [ProtoMember(4, Name = @"takeProfit")]
        public long TakeProfit { get => __pbn__TakeProfit.GetValueOrDefault(); set => __pbn__TakeProfit = value; }
        public bool ShouldSerializeTakeProfit() => __pbn__TakeProfit != null;
        public void ResetTakeProfit() => __pbn__TakeProfit = null;
        private long? __pbn__TakeProfit;

        /// <summary>
        /// Both bool flags read false when unset; only their presence flags show whether the sender
        /// addressed them.
        /// </summary>
        [ProtoMember(5, Name = @"trailingStopLoss")]
        public bool TrailingStopLoss { get => __pbn__TrailingStopLoss.GetValueOrDefault(); set => __pbn__TrailingStopLoss = value; }
        public bool ShouldSerializeTrailingStopLoss() => __pbn__TrailingStopLoss != null;
        public void ResetTrailingStopLoss() => __pbn__TrailingStopLoss = null;
        private bool? __pbn__TrailingStopLoss;

        [ProtoMember(6, Name = @"guaranteedStopLoss")]
        public bool GuaranteedStopLoss { get => __pbn__GuaranteedStopLoss.GetValueOrDefault(); set => __pbn__GuaranteedStopLoss = value; }
        public bool ShouldSerializeGuaranteedStopLoss() => __pbn__GuaranteedStopLoss != null;
        public void ResetGuaranteedStopLoss() => __pbn__GuaranteedStopLoss = null;
        private bool? __pbn__GuaranteedStopLoss;

        /// <summary>
        /// Falls back to Trade when unset, so check the flag before relying on the value.
        /// </summary>
        [ProtoMember(7, Name = @"stopLossTriggerMethod")]
        public ProtoOrderTriggerMethod StopLossTriggerMethod { get => __pbn__StopLossTriggerMethod ?? ProtoOrderTriggerMethod.Trade; set => __pbn__StopLossTriggerMethod = value; }
        public bool ShouldSerializeStopLossTriggerMethod() => __pbn__StopLossTriggerMethod != null;
        public void ResetStopLossTriggerMethod() => __pbn__StopLossTriggerMethod = null;
        private ProtoOrderTriggerMethod? __pbn__StopLossTriggerMethod;

        /// <summary>
        /// Logs in field order, pairing each optional value with its ShouldSerialize flag.
        /// </summary>
        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(PositionId, nameof(PositionId))
                .Property(StopLoss, ShouldSerializeStopLoss(), nameof(StopLoss))
                .Property(TakeProfit, ShouldSerializeTakeProfit(), nameof(TakeProfit))
                .Property(TrailingStopLoss, ShouldSerializeTrailingStopLoss(), nameof(TrailingStopLoss))
                .Property(GuaranteedStopLoss, ShouldSerializeGuaranteedStopLoss(), nameof(GuaranteedStopLoss))
                .Property(StopLossTriggerMethod, ShouldSerializeStopLossTriggerMethod(), nameof(StopLossTriggerMethod));
        }
        /// <summary>
        /// Casts the enum to uint for callers that only know IHasPayloadType.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
