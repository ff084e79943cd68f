/*
 * Defines a protobuf-net message for one named string preference entry with an id and a creation
 * timestamp, keeping unknown fields and writing its members to a log builder.
 */
using ProtoBuf;
using System.Diagnostics;
using Core.Protobuf.Common;

namespace Core.Protobuf.JavaMirror.Messages
{
    [ProtoContract(), DebuggerDisplay("EntryId:{EntryId};Name:{Name};UtcCreateTimestamp:{UtcCreateTimestamp};Value:{Value}")]
    public class ProtoCHPreferenceListEntry : IExtensible, ILoggableProtoObject
    {
        /// <summary>
        /// Holds wire fields that map to no member, so they survive a round trip; created on demand
        /// when createIfMissing is true.
        /// </summary>
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"entryId", IsRequired = true)]
        public long EntryId { get; set; }

        [ProtoMember(2, Name = @"name", IsRequired = true)]
        public string Name { get; set; }

        [ProtoMember(3, Name = @"value", IsRequired = true)]
        public string Value { get; set; }

        [ProtoMember(4, Name = @"utcCreateTimestamp", IsRequired = true)]
        public long UtcCreateTimestamp { get; set; }

        /// <summary>
        /// Logs the timestamp through TimestampProperty instead of as a plain long.
        /// </summary>
        void ILoggableProtoObject.Log(IProtoLogBuilder builder){
            builder.Property(EntryId, nameof(EntryId))
                .Property(Name, nameof(Name))
                .TimestampProperty(UtcCreateTimestamp, nameof(UtcCreateTimestamp))
                .Property(Value, nameof(Value));
        }
    }
}
