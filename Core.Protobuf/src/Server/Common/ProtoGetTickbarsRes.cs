/*
 * Holds the tick bars returned for a tick bar request. It has no error field, so apart from the
 * payload type tag its only content is the Tickbar list.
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
    [DebuggerDisplay("Tickbar:{Tickbar}")]
    public partial class ProtoGetTickbarsRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        /// <summary>
        /// Fields from the wire that this contract does not know are held here. The store is
        /// created only when requested with createIfMissing, so it can be re-emitted later.
        /// </summary>
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_GET_TICKBARS_RES)]
        public ProtoCSPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_GET_TICKBARS_RES; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        /// <summary>
        /// The list is get-only and created at construction, so it is never null. protobuf-net
        /// appends decoded bars to it, and an empty list writes nothing for field 2.
        /// </summary>
        [ProtoMember(2, Name = @"tickbar")]
        public List<ProtoTickbar> Tickbar { get; } = new List<ProtoTickbar>();

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .ListProperty(Tickbar, nameof(Tickbar));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
