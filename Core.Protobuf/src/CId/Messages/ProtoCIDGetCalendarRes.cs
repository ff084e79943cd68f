/*
 * Returns a list of ProtoCIDNews items, tagged with its own payload type code. Logging hands the
 * list to the builder's Count call instead of listing the items one by one.
 */
using System.Collections.Generic;
using System;
using System.ComponentModel;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    public partial class ProtoCIDGetCalendarRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCIDPayloadType.PROTO_CID_GET_CALENDAR_RES)]
        public ProtoCIDPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCIDPayloadType.PROTO_CID_GET_CALENDAR_RES; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCIDPayloadType? __pbn__PayloadType;

        /// <summary>
        /// The list has no setter and exists from construction, so it is never null. An empty list
        /// sends no field 2, and decoding a message with no items yields an empty list rather than
        /// null, so consumers can iterate without a null check.
        /// </summary>
        [ProtoMember(2, Name = @"news")]
        public List<Core.Protobuf.Blotter.ProtoCIDNews> News { get; } = new List<Core.Protobuf.Blotter.ProtoCIDNews>();

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Count(News, nameof(News));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
