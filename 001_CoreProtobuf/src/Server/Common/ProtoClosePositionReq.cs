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

        [ProtoMember(3, Name = @"volume", IsRequired = true)]
        public long Volume { get; set; }

        [ProtoMember(4, Name = @"stake")]
        public long Stake { get => __pbn__Stake.GetValueOrDefault(); set => __pbn__Stake = value; }
        public bool ShouldSerializeStake() => __pbn__Stake != null;
        public void ResetStake() => __pbn__Stake = null;
        private long? __pbn__Stake;

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(PositionId, nameof(PositionId))
                .Property(Volume, nameof(Volume))
                .Property(Stake, ShouldSerializeStake(), nameof(Stake));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
