/*
 * Request to amend a pending order, read and written by protobuf-net. Only OrderId is required;
 * every other field is optional and sits in a nullable backing field, so the message can carry
 * just the values being changed. The ShouldSerializeX methods tell protobuf-net which optional
 * fields to write, and ResetX returns a field to unset. The explicit Log passes the same presence
 * flags, so logs show only what was set.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    public partial class ProtoAmendOrderReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        /// <summary>
        /// Holds wire fields that this class doesn't declare, so they survive a read followed by a
        /// rewrite. It is created only when GetExtensionObject is called with createIfMissing true.
        /// </summary>
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Unset reads as PROTO_AMEND_ORDER_REQ, matching the DefaultValue attribute, so the type
        /// is reported correctly even when the payloadType field never arrived.
        /// </summary>
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_AMEND_ORDER_REQ)]
        public ProtoCSPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_AMEND_ORDER_REQ; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Required, so the property is plain and always written, including 0; it has neither a
        /// presence flag nor a Reset method.
        /// </summary>
        [ProtoMember(2, Name = @"orderId", IsRequired = true)]
        public long OrderId { get; set; }

        /// <summary>
        /// Unset reads as 0, so ShouldSerializeVolume, not the value, tells an omitted volume from
        /// an explicit zero. Example: Volume = 0 makes the flag true and writes 0, and ResetVolume
        /// makes the flag false again.
        /// </summary>
        [ProtoMember(3, Name = @"volume")]
        public long Volume { get => __pbn__Volume.GetValueOrDefault(); set => __pbn__Volume = value; }
        public bool ShouldSerializeVolume() => __pbn__Volume != null;
        public void ResetVolume() => __pbn__Volume = null;
        private long? __pbn__Volume;

        [ProtoMember(4, Name = @"stake")]
        public long Stake { get => __pbn__Stake.GetValueOrDefault(); set => __pbn__Stake = value; }
        public bool ShouldSerializeStake() => __pbn__Stake != null;
        public void ResetStake() => __pbn__Stake = null;
        private long? __pbn__Stake;

        /// <summary>
        /// LimitPrice and StopPrice are independent optional fields. Either, both or neither may be
        /// set, and each is written only when its own flag is true.
        /// </summary>
        [ProtoMember(5, Name = @"limitPrice")]
        public long LimitPrice { get => __pbn__LimitPrice.GetValueOrDefault(); set => __pbn__LimitPrice = value; }
        public bool ShouldSerializeLimitPrice() => __pbn__LimitPrice != null;
        public void ResetLimitPrice() => __pbn__LimitPrice = null;
        private long? __pbn__LimitPrice;

        [ProtoMember(6, Name = @"stopPrice")]
        public long StopPrice { get => __pbn__StopPrice.GetValueOrDefault(); set => __pbn__StopPrice = value; }
        public bool ShouldSerializeStopPrice() => __pbn__StopPrice != null;
        public void ResetStopPrice() => __pbn__StopPrice = null;
        private long? __pbn__StopPrice;

        /// <summary>
        /// Unset reads as Trade, so a getter returning Trade doesn't prove the sender chose it;
        /// check ShouldSerializeStopTriggerMethod.
        /// </summary>
        [ProtoMember(7, Name = @"stopTriggerMethod")]
        public ProtoOrderTriggerMethod StopTriggerMethod { get => __pbn__StopTriggerMethod ?? ProtoOrderTriggerMethod.Trade; set => __pbn__StopTriggerMethod = value; }
        public bool ShouldSerializeStopTriggerMethod() => __pbn__StopTriggerMethod != null;
        public void ResetStopTriggerMethod() => __pbn__StopTriggerMethod = null;
        private ProtoOrderTriggerMethod? __pbn__StopTriggerMethod;

        /// <summary>
        /// Carried as a plain long, but logged through TimestampProperty rather than Property.
        /// </summary>
        [ProtoMember(8, Name = @"expirationTimestamp")]
        public long ExpirationTimestamp { get => __pbn__ExpirationTimestamp.GetValueOrDefault(); set => __pbn__ExpirationTimestamp = value; }
        public bool ShouldSerializeExpirationTimestamp() => __pbn__ExpirationTimestamp != null;
        public void ResetExpirationTimestamp() => __pbn__ExpirationTimestamp = null;
        private long? __pbn__ExpirationTimestamp;

        [ProtoMember(9, Name = @"stopLoss")]
        public long StopLoss { get => __pbn__StopLoss.GetValueOrDefault(); set => __pbn__StopLoss = value; }
        public bool ShouldSerializeStopLoss() => __pbn__StopLoss != null;
        public void ResetStopLoss() => __pbn__StopLoss = null;
        private long? __pbn__StopLoss;

        [ProtoMember(10, Name = @"takeProfit")]
        public long TakeProfit { get => __pbn__TakeProfit.GetValueOrDefault(); set => __pbn__TakeProfit = value; }
        public bool ShouldSerializeTakeProfit() => __pbn__TakeProfit != null;
        public void ResetTakeProfit() => __pbn__TakeProfit = null;
        private long? __pbn__TakeProfit;

        [ProtoMember(11, Name = @"relativeStopLoss")]
        public long RelativeStopLoss { get => __pbn__RelativeStopLoss.GetValueOrDefault(); set => __pbn__RelativeStopLoss = value; }
        public bool ShouldSerializeRelativeStopLoss() => __pbn__RelativeStopLoss != null;
        public void ResetRelativeStopLoss() => __pbn__RelativeStopLoss = null;
        private long? __pbn__RelativeStopLoss;

        [ProtoMember(12, Name = @"relativeTakeProfit")]
        public long RelativeTakeProfit { get => __pbn__RelativeTakeProfit.GetValueOrDefault(); set => __pbn__RelativeTakeProfit = value; }
        public bool ShouldSerializeRelativeTakeProfit() => __pbn__RelativeTakeProfit != null;
        public void ResetRelativeTakeProfit() => __pbn__RelativeTakeProfit = null;
        private long? __pbn__RelativeTakeProfit;

        /// <summary>
        /// Unset reads false, so a false value is ambiguous until ShouldSerializeTrailingStopLoss
        /// is checked; the same holds for GuaranteedStopLoss.
        /// </summary>
        [ProtoMember(13, Name = @"trailingStopLoss")]
        public bool TrailingStopLoss { get => __pbn__TrailingStopLoss.GetValueOrDefault(); set => __pbn__TrailingStopLoss = value; }
        public bool ShouldSerializeTrailingStopLoss() => __pbn__TrailingStopLoss != null;
        public void ResetTrailingStopLoss() => __pbn__TrailingStopLoss = null;
        private bool? __pbn__TrailingStopLoss;

        [ProtoMember(14, Name = @"guaranteedStopLoss")]
        public bool GuaranteedStopLoss { get => __pbn__GuaranteedStopLoss.GetValueOrDefault(); set => __pbn__GuaranteedStopLoss = value; }
        public bool ShouldSerializeGuaranteedStopLoss() => __pbn__GuaranteedStopLoss != null;
        public void ResetGuaranteedStopLoss() => __pbn__GuaranteedStopLoss = null;
        private bool? __pbn__GuaranteedStopLoss;

        /// <summary>
        /// Falls back to Trade in the same way as StopTriggerMethod, but the two trigger methods
        /// are stored and flagged separately.
        /// </summary>
        [ProtoMember(15, Name = @"stopLossTriggerMethod")]
        public ProtoOrderTriggerMethod StopLossTriggerMethod { get => __pbn__StopLossTriggerMethod ?? ProtoOrderTriggerMethod.Trade; set => __pbn__StopLossTriggerMethod = value; }
        public bool ShouldSerializeStopLossTriggerMethod() => __pbn__StopLossTriggerMethod != null;
        public void ResetStopLossTriggerMethod() => __pbn__StopLossTriggerMethod = null;
        private ProtoOrderTriggerMethod? __pbn__StopLossTriggerMethod;

        /// <summary>
        /// The only int field here; like the long fields, it reads as 0 when unset.
        /// </summary>
        [ProtoMember(16, Name = @"slippageInPoints")]
        public int SlippageInPoints { get => __pbn__SlippageInPoints.GetValueOrDefault(); set => __pbn__SlippageInPoints = value; }
        public bool ShouldSerializeSlippageInPoints() => __pbn__SlippageInPoints != null;
        public void ResetSlippageInPoints() => __pbn__SlippageInPoints = null;
        private int? __pbn__SlippageInPoints;

        /// <summary>
        /// Logs each field with its presence flag, in field-number order rather than the
        /// alphabetical order other messages use. OrderId has no flag because it is always present.
        /// </summary>
        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(OrderId, nameof(OrderId))
                .Property(Volume, ShouldSerializeVolume(), nameof(Volume))
                .Property(Stake, ShouldSerializeStake(), nameof(Stake))
                .Property(LimitPrice, ShouldSerializeLimitPrice(), nameof(LimitPrice))
                .Property(StopPrice, ShouldSerializeStopPrice(), nameof(StopPrice))
                .Property(StopTriggerMethod, ShouldSerializeStopTriggerMethod(), nameof(StopTriggerMethod))
                .TimestampProperty(ExpirationTimestamp, ShouldSerializeExpirationTimestamp(), nameof(ExpirationTimestamp))
                .Property(StopLoss, ShouldSerializeStopLoss(), nameof(StopLoss))
                .Property(TakeProfit, ShouldSerializeTakeProfit(), nameof(TakeProfit))
                .Property(RelativeStopLoss, ShouldSerializeRelativeStopLoss(), nameof(RelativeStopLoss))
                .Property(RelativeTakeProfit, ShouldSerializeRelativeTakeProfit(), nameof(RelativeTakeProfit))
                .Property(TrailingStopLoss, ShouldSerializeTrailingStopLoss(), nameof(TrailingStopLoss))
                .Property(GuaranteedStopLoss, ShouldSerializeGuaranteedStopLoss(), nameof(GuaranteedStopLoss))
                .Property(StopLossTriggerMethod, ShouldSerializeStopLossTriggerMethod(), nameof(StopLossTriggerMethod))
                .Property(SlippageInPoints, ShouldSerializeSlippageInPoints(), nameof(SlippageInPoints));
        }
        /// <summary>
        /// Explicit interface member that exposes the enum as a uint. Code working through
        /// IHasPayloadType sees the numeric payload type without needing ProtoCSPayloadType.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
