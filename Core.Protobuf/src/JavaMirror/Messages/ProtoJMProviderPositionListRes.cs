/*
 * Response carrying a page of ProtoCHPosition entries in repeated field 2, plus an optional next
 * cursor in field 3. The list is never null and the cursor is written only when set. The payload
 * type falls back to the position list response constant.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.JavaMirror.Messages
{
    [ProtoContract()]
    public partial class ProtoJMProviderPositionListRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoJMPayloadType.PROTO_JM_PROVIDER_POSITION_LIST_RES)]
        public ProtoJMPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoJMPayloadType.PROTO_JM_PROVIDER_POSITION_LIST_RES; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoJMPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Get-only and created empty, so add entries to it rather than replacing it.
        /// </summary>
        [ProtoMember(2, Name = @"position")]
        public List<ProtoCHPosition> Position { get; } = new List<ProtoCHPosition>();

        [ProtoMember(3, Name = @"nextCursor")]
        public string NextCursor { get; set; }
        /// <summary>
        /// Null omits field 3, and a reader then gets null back, so a missing cursor and a cleared
        /// one look the same.
        /// </summary>
        public bool ShouldSerializeNextCursor() => NextCursor != null;
        public void ResetNextCursor() => NextCursor = null;

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .ListProperty(Position, nameof(Position))
                .Property(NextCursor, nameof(NextCursor));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
