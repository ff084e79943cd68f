/*
 * Event message listing the ids of symbols that have changed, after the optional payload type.
 * Logging writes the id list as one list property.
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
    [DebuggerDisplay("SymbolId:{SymbolId}")]
    public partial class ProtoSymbolHasChangesEvent : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Unset reads as the has-changes event code and is not written.
        /// </summary>
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_SYMBOL_HAS_CHANGES_EVENT)]
        public ProtoCSPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_SYMBOL_HAS_CHANGES_EVENT; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Never null, because it is created with the object. Reading appends ids, an empty list
        /// sends no field, and duplicate ids are kept as given.
        /// </summary>
        [ProtoMember(2, Name = @"symbolId")]
        public List<long> SymbolId { get; } = new List<long>();

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .ListProperty(SymbolId, nameof(SymbolId));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
