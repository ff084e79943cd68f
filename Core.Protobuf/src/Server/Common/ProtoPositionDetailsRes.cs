/*
 * A response message pairing a required position id with a repeated list of ProtoDeal entries. As
 * in the request, the payload type is optional and falls back to PROTO_POSITION_DETAILS_RES. The
 * explicit IHasPayloadType member exposes it as a uint.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    /// <summary>The deals that opened, changed and closed a position, oldest first.</summary>
    [ProtoContract()]
    public partial class ProtoPositionDetailsRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_POSITION_DETAILS_RES)]
        public ProtoCSPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_POSITION_DETAILS_RES; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"positionId", IsRequired = true)]
        public long PositionId { get; set; }

        /// <summary>
        /// Get-only and created with the object, so it is never null. protobuf-net fills it in
        /// place while reading, one ProtoDeal per repeated entry, and an empty list writes nothing.
        /// </summary>
        [ProtoMember(3, Name = @"deal")]
        public List<ProtoDeal> Deal { get; } = new List<ProtoDeal>();

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(PositionId, nameof(PositionId))
                .ListProperty(Deal, nameof(Deal));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
