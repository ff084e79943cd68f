/*
 * Answers a range bar request with the bars in Rangebar and an optional ErrorCode string. Nothing
 * here ties the two together, so the message can carry bars, an error code, both or neither.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    [DebuggerDisplay("ErrorCode:{ErrorCode};Rangebar:{Rangebar}")]
    public partial class ProtoGetRangebarsRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_GET_RANGEBARS_RES)]
        public ProtoCSPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_GET_RANGEBARS_RES; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        /// <summary>
        /// The list is get-only and created empty, so Rangebar is never null. protobuf-net adds
        /// decoded items to this existing list, and callers fill it with Add rather than by
        /// assignment.
        /// </summary>
        [ProtoMember(2, Name = @"rangebar")]
        public List<ProtoRangebar> Rangebar { get; } = new List<ProtoRangebar>();

        /// <summary>
        /// Null means there is no error code. Only a non-null string is written, so an empty string
        /// still goes out as a present field.
        /// </summary>
        [ProtoMember(3, Name = @"errorCode")]
        public string ErrorCode { get; set; }
        public bool ShouldSerializeErrorCode() => ErrorCode != null;
        public void ResetErrorCode() => ErrorCode = null;

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .ListProperty(Rangebar, nameof(Rangebar))
                .Property(ErrorCode, nameof(ErrorCode));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
