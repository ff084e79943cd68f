/*
 * Request message holding a list of plant ids. Its payload type defaults to the plant status list
 * request constant. The ids are serialized as repeated field 2 and logged as a list, and the
 * payload type is also exposed as a uint for routing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.JavaMirror.Messages
{
    [ProtoContract()]
    [DebuggerDisplay("PlantId:{PlantId}")]
    public partial class ProtoJMPlantStatusListReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoJMPayloadType.PROTO_JM_PLANT_STATUS_LIST_REQ)]
        public ProtoJMPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoJMPayloadType.PROTO_JM_PLANT_STATUS_LIST_REQ; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoJMPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Get-only and created empty, so it is never null. Callers add ids to it, and an empty
        /// list writes nothing to the wire.
        /// </summary>
        [ProtoMember(2, Name = @"plantId")]
        public List<string> PlantId { get; } = new List<string>();

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .ListProperty(PlantId, nameof(PlantId));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
