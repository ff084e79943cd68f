/*
 * Describes a request carrying a time range and a list of asset names alongside its payload type
 * code. protobuf-net maps each property to the field number in its ProtoMember attribute. The
 * explicit Log method feeds the two bounds as timestamps and the names as a list to the log
 * builder, in that order.
 */
using System.Collections.Generic;
using System;
using System.ComponentModel;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    public partial class ProtoCIDGetCalendarReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCIDPayloadType.PROTO_CID_GET_CALENDAR_REQ)]
        public ProtoCIDPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCIDPayloadType.PROTO_CID_GET_CALENDAR_REQ; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCIDPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Neither bound is marked required, so protobuf-net leaves a value of 0 off the wire. A
        /// receiver cannot tell an unset FromTimestamp or ToTimestamp from an explicit 0.
        /// </summary>
        [ProtoMember(2, Name = @"fromTimestamp")]
        public long FromTimestamp { get; set; }

        [ProtoMember(3, Name = @"toTimestamp")]
        public long ToTimestamp { get; set; }

        /// <summary>
        /// The list is get-only and created with the instance, so it is never null: callers call
        /// Add, and decoding appends each repeated field 4 entry into this same list. An empty list
        /// writes no field 4.
        /// </summary>
        [ProtoMember(4, Name = @"assetName")]
        public List<string> AssetName { get; } = new List<string>();

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .TimestampProperty(FromTimestamp, nameof(FromTimestamp))
                .TimestampProperty(ToTimestamp, nameof(ToTimestamp))
                .ListProperty(AssetName, nameof(AssetName));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
