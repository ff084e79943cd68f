/*
 * Request to close a position by id and volume, with PROTO_CLOSE_POSITION_REQ as its default
 * payload type. It has four optional controls: Stake, DesiredVwap, CheckTolerance and
 * CloseWithPositionId. Each optional control is kept in a nullable field and written only once
 * set. The log hook records each control with its presence flag.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    public partial class ProtoClosePositionReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_CLOSE_POSITION_REQ)]
        public ProtoCSPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CLOSE_POSITION_REQ; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"positionId", IsRequired = true)]
        public long PositionId { get; set; }

        /// <summary>
        /// Required and always sent, so leaving Volume unset sends 0 as the volume.
        /// </summary>
        [ProtoMember(3, Name = @"volume", IsRequired = true)]
        public long Volume { get; set; }

        /// <summary>
        /// The Reset methods on these optional fields drop the value entirely. That differs on the
        /// wire from setting 0, which is still written.
        /// </summary>
        [ProtoMember(4, Name = @"stake")]
        public long Stake { get => __pbn__Stake.GetValueOrDefault(); set => __pbn__Stake = value; }
        public bool ShouldSerializeStake() => __pbn__Stake != null;
        public void ResetStake() => __pbn__Stake = null;
        private long? __pbn__Stake;

        [ProtoMember(5, Name = @"desiredVwap")]
        public long DesiredVwap { get => __pbn__DesiredVwap.GetValueOrDefault(); set => __pbn__DesiredVwap = value; }
        public bool ShouldSerializeDesiredVwap() => __pbn__DesiredVwap != null;
        public void ResetDesiredVwap() => __pbn__DesiredVwap = null;
        private long? __pbn__DesiredVwap;

        /// <summary>
        /// Unset and false both read as false. Only ShouldSerializeCheckTolerance tells whether the
        /// sender chose false or sent nothing.
        /// </summary>
        [ProtoMember(6, Name = @"checkTolerance")]
        public bool CheckTolerance { get => __pbn__CheckTolerance.GetValueOrDefault(); set => __pbn__CheckTolerance = value; }
        public bool ShouldSerializeCheckTolerance() => __pbn__CheckTolerance != null;
        public void ResetCheckTolerance() => __pbn__CheckTolerance = null;
        private bool? __pbn__CheckTolerance;

        /// <summary>
        /// A getter result of 0 may mean the field is absent. Check
        /// ShouldSerializeCloseWithPositionId before treating the value as an id.
        /// </summary>
        [ProtoMember(7, Name = @"closeWithPositionId")]
        public long CloseWithPositionId { get => __pbn__CloseWithPositionId.GetValueOrDefault(); set => __pbn__CloseWithPositionId = value; }
        public bool ShouldSerializeCloseWithPositionId() => __pbn__CloseWithPositionId != null;
        public void ResetCloseWithPositionId() => __pbn__CloseWithPositionId = null;
        private long? __pbn__CloseWithPositionId;

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(PositionId, nameof(PositionId))
                .Property(Volume, nameof(Volume))
                .Property(Stake, ShouldSerializeStake(), nameof(Stake))
                .Property(DesiredVwap, ShouldSerializeDesiredVwap(), nameof(DesiredVwap))
                .Property(CheckTolerance, ShouldSerializeCheckTolerance(), nameof(CheckTolerance))
                .Property(CloseWithPositionId, ShouldSerializeCloseWithPositionId(), nameof(CloseWithPositionId));
        }
        /// <summary>
        /// The cast yields the enum's numeric value, so a PayloadType set to an undefined number
        /// passes through unchanged.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
