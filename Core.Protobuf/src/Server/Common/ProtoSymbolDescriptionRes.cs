/*
 * Reply message for one symbol: its id, which is always written, plus an optional HTML description
 * and optional image bytes. Each optional member is written only when non-null, so null marks
 * absence on both sides, and the matching Reset method sets it back to null. Logging writes all
 * three values.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    /// <summary>A symbol's description (HTML) and logo; no description when the symbol has none.</summary>
    [ProtoContract()]
    public partial class ProtoSymbolDescriptionRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Falls back to the description response code until it is set.
        /// </summary>
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_SYMBOL_DESCRIPTION_RES)]
        public ProtoCSPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_SYMBOL_DESCRIPTION_RES; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Required, so it is sent even when 0.
        /// </summary>
        [ProtoMember(2, Name = @"symbolId", IsRequired = true)]
        public long SymbolId { get; set; }

        /// <summary>
        /// Null means no description. An empty string is non-null and is therefore written.
        /// </summary>
        [ProtoMember(3, Name = @"descriptionHtml")]
        public string DescriptionHtml { get; set; }
        public bool ShouldSerializeDescriptionHtml() => DescriptionHtml != null;
        public void ResetDescriptionHtml() => DescriptionHtml = null;

        /// <summary>
        /// Null drops the field. An empty array is non-null and is written as a zero-length field.
        /// </summary>
        [ProtoMember(4, Name = @"image")]
        public byte[] Image { get; set; }
        public bool ShouldSerializeImage() => Image != null;
        public void ResetImage() => Image = null;

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(SymbolId, nameof(SymbolId))
                .Property(DescriptionHtml, nameof(DescriptionHtml))
                .Property(Image, nameof(Image));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
