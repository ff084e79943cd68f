/*
 * Reply message holding a list of ProtoSymbolCategory entries after its payload type. Each entry
 * is serialized as a nested message under field 2, and logging writes the list as one property.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    /// <summary>The symbol categories.</summary>
    [ProtoContract()]
    public partial class ProtoSymbolCategoryListRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Unset reads as the list response code, and nothing is written while it is unset.
        /// </summary>
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_SYMBOL_CATEGORY_LIST_RES)]
        public ProtoCSPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_SYMBOL_CATEGORY_LIST_RES; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Get-only and created with the object, so it is never null. protobuf-net fills it on read
        /// by adding entries, and an empty list writes no field.
        /// </summary>
        [ProtoMember(2, Name = @"symbolCategory")]
        public List<ProtoSymbolCategory> SymbolCategory { get; } = new List<ProtoSymbolCategory>();

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .ListProperty(SymbolCategory, nameof(SymbolCategory));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
