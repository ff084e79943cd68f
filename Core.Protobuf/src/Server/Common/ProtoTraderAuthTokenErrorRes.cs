/*
 * Error reply whose only body is a result code after its payload type. It also implements
 * IProtoTraderAuthErrorResponse and shows the code in the debugger view.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    [DebuggerDisplay("ErrorCode:{ErrorCode}")]
    public partial class ProtoTraderAuthTokenErrorRes : IExtensible, ILoggableProtoObject, IHasPayloadType, IProtoTraderAuthErrorResponse
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Unset reads as the token error response code and is not written.
        /// </summary>
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_TRADER_AUTH_TOKEN_ERROR_RES)]
        public ProtoCSPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_TRADER_AUTH_TOKEN_ERROR_RES; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Starts as InvalidClient, so a new instance reports that code until it is set. Because it
        /// is required it is always written, and reading a message that contains the field
        /// overwrites it with the code found on the wire.
        /// </summary>
        [ProtoMember(2, Name = @"errorCode", IsRequired = true)]
        public ProtoResultCode ErrorCode { get; set; } = ProtoResultCode.InvalidClient;

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(ErrorCode, nameof(ErrorCode));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
