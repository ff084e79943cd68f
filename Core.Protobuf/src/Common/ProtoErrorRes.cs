/*
 * Holds an error response with payload type PROTO_ERROR_RES, a required errorCode string and an
 * optional description, and also implements IErrorResponse. The log writes the code before the
 * description, and both appear in DebuggerDisplay.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;

namespace Core.Protobuf.Common
{
    [ProtoContract()]
    [DebuggerDisplay("Description:{Description};ErrorCode:{ErrorCode}")]
    public partial class ProtoErrorRes : IExtensible, ILoggableProtoObject, IHasPayloadType, IErrorResponse
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Returns PROTO_ERROR_RES until assigned, and ShouldSerializePayloadType leaves field 1
        /// unwritten until then.
        /// </summary>
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCommonPayloadType.PROTO_ERROR_RES)]
        public ProtoCommonPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCommonPayloadType.PROTO_ERROR_RES; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCommonPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"description")]
        public string Description { get; set; }
        /// <summary>
        /// protobuf-net writes field 2 only when Description is non-null.
        /// </summary>
        public bool ShouldSerializeDescription() => Description != null;
        public void ResetDescription() => Description = null;

        /// <summary>
        /// Marked required and, unlike Description, has no ShouldSerialize method.
        /// </summary>
        [ProtoMember(3, Name = @"errorCode", IsRequired = true)]
        public string ErrorCode { get; set; }

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(ErrorCode, nameof(ErrorCode))
                .Property(Description, nameof(Description));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
