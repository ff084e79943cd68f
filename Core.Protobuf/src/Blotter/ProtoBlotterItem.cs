/*
 * Represents one blotter entry as a protobuf-net message: a required timestamp, an optional item
 * id, a required item type and an optional byte-array payload. The class never decodes ItemPayload
 * and simply keeps the raw bytes next to ItemType. ItemId uses a nullable backing field, so an
 * explicitly set zero is still written, while an unset id reads back as 0 through
 * GetValueOrDefault.
 */
using System;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Blotter
{
    [ProtoContract()]
    [DebuggerDisplay("ItemId:{ItemId};ItemPayload:{ItemPayload};ItemType:{ItemType};UtcItemTimestamp:{UtcItemTimestamp}")]
    public partial class ProtoBlotterItem : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"utcItemTimestamp", IsRequired = true)]
        public long UtcItemTimestamp { get; set; }

        [ProtoMember(2, Name = @"itemId")]
        public long ItemId { get => __pbn__ItemId.GetValueOrDefault(); set => __pbn__ItemId = value; }
        public bool ShouldSerializeItemId() => __pbn__ItemId != null;
        public void ResetItemId() => __pbn__ItemId = null;
        private long? __pbn__ItemId;

        /// <summary>
        /// Required and preset to Deposit, so an item whose type was never assigned still goes out
        /// as 1. The enum has no zero member.
        /// </summary>
        [ProtoMember(3, Name = @"itemType", IsRequired = true)]
        public ProtoBlotterItemType ItemType { get; set; } = ProtoBlotterItemType.Deposit;

        [ProtoMember(4, Name = @"itemPayload")]
        public byte[] ItemPayload { get; set; }
        /// <summary>
        /// A null payload is left off the wire. A decoded item without field 4 has a null
        /// ItemPayload, not an empty array.
        /// </summary>
        public bool ShouldSerializeItemPayload() => ItemPayload != null;
        public void ResetItemPayload() => ItemPayload = null;

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            // ShouldSerializeItemId is passed with the value, so the builder is told whether the
            // id was set.
            builder
                .Property(ItemId, ShouldSerializeItemId(), nameof(ItemId))
                .Property(ItemPayload, nameof(ItemPayload))
                .Property(ItemType, nameof(ItemType))
                .TimestampProperty(UtcItemTimestamp, nameof(UtcItemTimestamp));
        }
    }
}
