/*
 * Asks for a conversion rate between two assets for a given trader login, plant id and
 * environment. FromAsset, ToAsset, PlantId and Environment are optional strings written only when
 * non-null, each with its own ShouldSerialize and Reset pair. TraderLogin is the one required
 * field. The reply shown here is ProtoJMGetConversionRateRes, which carries a double rate.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.JavaMirror.Messages
{
    [ProtoContract()]
    [DebuggerDisplay("Environment:{Environment};FromAsset:{FromAsset};PlantId:{PlantId};ToAsset:{ToAsset};TraderLogin:{TraderLogin}")]
    public partial class ProtoJMGetConversionRateReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoJMPayloadType.PROTO_JM_GET_CONVERSION_RATE_REQ)]
        public ProtoJMPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoJMPayloadType.PROTO_JM_GET_CONVERSION_RATE_REQ; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoJMPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Null omits field 2. The same null check decides fields 3, 4 and 6.
        /// </summary>
        [ProtoMember(2, Name = @"fromAsset")]
        public string FromAsset { get; set; }
        public bool ShouldSerializeFromAsset() => FromAsset != null;
        public void ResetFromAsset() => FromAsset = null;

        [ProtoMember(3, Name = @"toAsset")]
        public string ToAsset { get; set; }
        public bool ShouldSerializeToAsset() => ToAsset != null;
        public void ResetToAsset() => ToAsset = null;

        [ProtoMember(4, Name = @"plantId")]
        public string PlantId { get; set; }
        public bool ShouldSerializePlantId() => PlantId != null;
        public void ResetPlantId() => PlantId = null;

        /// <summary>
        /// Required, so it is always written, even as 0, while the optional strings around it may
        /// be absent.
        /// </summary>
        [ProtoMember(5, Name = @"traderLogin", IsRequired = true)]
        public long TraderLogin { get; set; }

        /// <summary>
        /// Field 6 follows field 5, although the logger and DebuggerDisplay list Environment first
        /// because they sort by name.
        /// </summary>
        [ProtoMember(6, Name = @"environment")]
        public string Environment { get; set; }
        public bool ShouldSerializeEnvironment() => Environment != null;
        public void ResetEnvironment() => Environment = null;

        /// <summary>
        /// Properties are logged in name order, not field number order, and null strings are passed
        /// to the builder like set ones.
        /// </summary>
        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(Environment, nameof(Environment))
                .Property(FromAsset, nameof(FromAsset))
                .Property(PlantId, nameof(PlantId))
                .Property(ToAsset, nameof(ToAsset))
                .Property(TraderLogin, nameof(TraderLogin));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
