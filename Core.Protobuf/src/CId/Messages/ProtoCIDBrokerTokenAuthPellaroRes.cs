/*
 * Describes a protobuf-net response holding an optional ProtoCHPellaroProfile. Through
 * IProtoCHAuthPellaroRes it can be handled interchangeably with
 * ProtoCIDBrokerOneTimeTokenAuthPellaroRes, which has the same fields.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    [DebuggerDisplay("PellaroProfile:{PellaroProfile}")]
    public partial class ProtoCIDBrokerTokenAuthPellaroRes : IExtensible, ILoggableProtoObject, IHasPayloadType, IProtoCHAuthPellaroRes
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCIDPayloadType.PROTO_CID_BROKER_TOKEN_AUTH_PELLARO_RES)]
        public ProtoCIDPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCIDPayloadType.PROTO_CID_BROKER_TOKEN_AUTH_PELLARO_RES; set => __pbn__PayloadType = value; }
        /// <summary>
        /// Field 1 is written only after an explicit assignment. Otherwise the getter quietly
        /// returns the _RES constant.
        /// </summary>
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCIDPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"pellaroProfile")]
        public ProtoCHPellaroProfile PellaroProfile { get; set; }
        /// <summary>
        /// A null profile is omitted from the wire, so receivers see it as missing rather than
        /// empty.
        /// </summary>
        public bool ShouldSerializePellaroProfile() => PellaroProfile != null;
        public void ResetPellaroProfile() => PellaroProfile = null;

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(PellaroProfile, nameof(PellaroProfile));
        }
        /// <summary>
        /// Exposes the payload type as a uint for numeric dispatch.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
