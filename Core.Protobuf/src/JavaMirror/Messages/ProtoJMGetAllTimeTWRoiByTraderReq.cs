/*
 * Asks for a trader's all-time TWRoi by plant id and trader login, tagged
 * PROTO_JM_GET_ALL_TIME_TW_ROI_BY_TRADER_REQ. It has the same field layout as
 * ProtoJMGetAccountEquityReq, so the two differ on the wire only by the type tag. That tag is
 * written only when PayloadType is set.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.JavaMirror.Messages
{
    [ProtoContract()]
    [DebuggerDisplay("PlantId:{PlantId};TraderLogin:{TraderLogin}")]
    public partial class ProtoJMGetAllTimeTWRoiByTraderReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoJMPayloadType.PROTO_JM_GET_ALL_TIME_TW_ROI_BY_TRADER_REQ)]
        public ProtoJMPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoJMPayloadType.PROTO_JM_GET_ALL_TIME_TW_ROI_BY_TRADER_REQ; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoJMPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Optional: null omits field 2, and any non-null value is written.
        /// </summary>
        [ProtoMember(2, Name = @"plantId")]
        public string PlantId { get; set; }
        public bool ShouldSerializePlantId() => PlantId != null;
        public void ResetPlantId() => PlantId = null;

        /// <summary>
        /// Required 64-bit login, written even when 0.
        /// </summary>
        [ProtoMember(3, Name = @"traderLogin", IsRequired = true)]
        public long TraderLogin { get; set; }

        /// <summary>
        /// Logs both fields in name order, PlantId first.
        /// </summary>
        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(PlantId, nameof(PlantId))
                .Property(TraderLogin, nameof(TraderLogin));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
