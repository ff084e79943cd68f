/*
 * Returns blotter items under PROTO_BLOTTER_ITEM_LIST_RES as a repeated field of ProtoBlotterItem.
 * The list is created with the object and exposed only through its getter. protobuf-net appends
 * each decoded item to it, and callers add items before sending. An empty result writes no field
 * 2, and Log records nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Blotter
{
    [ProtoContract()]
    public partial class ProtoBlotterItemListRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoBlotterPayloadType.PROTO_BLOTTER_ITEM_LIST_RES)]
        public ProtoBlotterPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoBlotterPayloadType.PROTO_BLOTTER_ITEM_LIST_RES; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoBlotterPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"item")]
        public List<ProtoBlotterItem> Item { get; } = new List<ProtoBlotterItem>();

        void ILoggableProtoObject.Log(IProtoLogBuilder builder) { }
        /// <summary>
        /// Yields 8006 by default.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
