/*
 * Carries one uploaded document's record as a protobuf message: an id, name, document type,
 * validity flag and upload timestamp, all marked required so protobuf-net always writes them. The
 * debugger display string shows the same five fields. The Log method hands them to a log builder,
 * sending the timestamp through the timestamp-specific call rather than the plain property call.
 */
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    [DebuggerDisplay("Id:{Id};Name:{Name};DocumentType:{DocumentType};IsValid:{IsValid};UtcUploadTimestamp:{UtcUploadTimestamp}")]
    public partial class ProtoCIDPellaroKycDocument : IExtensible, ILoggableProtoObject
    {
        /// <summary>
        /// Holds fields read from the wire that this contract does not know, so they survive a
        /// re-serialize; it is created only when asked with createIfMissing.
        /// </summary>
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"id", IsRequired = true)]
        public long Id { get; set; }

        [ProtoMember(2, Name = @"name", IsRequired = true)]
        public string Name { get; set; }

        [ProtoMember(3, Name = @"documentType", IsRequired = true)]
        public ProtoCIDPellaroKycDocumentType DocumentType { get; set; }

        [ProtoMember(4, Name = @"isValid", IsRequired = true)]
        public bool IsValid { get; set; }

        [ProtoMember(5, Name = @"utcUploadTimestamp", IsRequired = true)]
        public long UtcUploadTimestamp { get; set; }

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(Id, nameof(Id))
                .Property(Name, nameof(Name))
                .Property(DocumentType, nameof(DocumentType))
                .Property(IsValid, nameof(IsValid))
                .TimestampProperty(UtcUploadTimestamp, nameof(UtcUploadTimestamp));
        }
    }
}
