/*
 * Protobuf-net record of an archived symbol with three required numbers and two optional strings.
 * A string counts as present exactly when it is non-null.
 */
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    [DebuggerDisplay("Description:{Description};LotSize:{LotSize};Name:{Name};SymbolId:{SymbolId};UtcLastUpdateTimestamp:{UtcLastUpdateTimestamp}")]
    public partial class ProtoArchivedSymbol : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"symbolId", IsRequired = true)]
        public long SymbolId { get; set; }

        [ProtoMember(2, Name = @"name")]
        public string Name { get; set; }
        /// <summary>
        /// Presence is tested on the property itself, so an empty string still counts as set and is
        /// written. ResetName is the same as assigning null.
        /// </summary>
        public bool ShouldSerializeName() => Name != null;
        public void ResetName() => Name = null;

        [ProtoMember(3, Name = @"description")]
        public string Description { get; set; }
        public bool ShouldSerializeDescription() => Description != null;
        public void ResetDescription() => Description = null;

        /// <summary>
        /// Required, so it is always written; it is logged through TimestampProperty.
        /// </summary>
        [ProtoMember(4, Name = @"utcLastUpdateTimestamp", IsRequired = true)]
        public long UtcLastUpdateTimestamp { get; set; }

        [ProtoMember(5, Name = @"lotSize", IsRequired = true)]
        public long LotSize { get; set; }

        /// <summary>
        /// Logs properties in alphabetical order, matching DebuggerDisplay. No presence flags are
        /// passed, even for the optional strings.
        /// </summary>
        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(Description, nameof(Description))
                .Property(LotSize, nameof(LotSize))
                .Property(Name, nameof(Name))
                .Property(SymbolId, nameof(SymbolId))
                .TimestampProperty(UtcLastUpdateTimestamp, nameof(UtcLastUpdateTimestamp));
        }
    }
}
