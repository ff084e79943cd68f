/*
 * A message holding one required long, TimeInMillis, beside the optional payload type that reads
 * as PROTO_SERVER_TIME_RES until set. Because the value is required it is always written, even
 * when it is 0. Log passes it as a plain property, not through TimestampProperty.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    [DebuggerDisplay("TimeInMillis:{TimeInMillis}")]
    public partial class ProtoServerTimeRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_SERVER_TIME_RES)]
        public ProtoCSPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_SERVER_TIME_RES; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"timeInMillis", IsRequired = true)]
        public long TimeInMillis { get; set; }

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(TimeInMillis, nameof(TimeInMillis));
        }
        /// <summary>
        /// Casts the enum to uint, so callers get the number behind PROTO_SERVER_TIME_RES even when
        /// the field was never set.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
