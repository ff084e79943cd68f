/*
 * Describes one message record: an optional manager id, a required id and creation timestamp,
 * text, and attachment details. It has no payload type of its own, and its Log records only
 * ManagerId.
 */
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    [DebuggerDisplay("ManagerId:{ManagerId}")]
    public partial class ProtoCIDMessage : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// ManagerId reads 0 when absent. Use ShouldSerializeManagerId to tell an absent id from a
        /// real 0, as Log does.
        /// </summary>
        [ProtoMember(1, Name = @"managerId")]
        public long ManagerId { get => __pbn__ManagerId.GetValueOrDefault(); set => __pbn__ManagerId = value; }
        public bool ShouldSerializeManagerId() => __pbn__ManagerId != null;
        public void ResetManagerId() => __pbn__ManagerId = null;
        private long? __pbn__ManagerId;

        /// <summary>
        /// IsRequired makes protobuf-net write MessageId, and UtcCreateTimestamp below, every time,
        /// even when they hold 0.
        /// </summary>
        [ProtoMember(2, Name = @"messageId", IsRequired = true)]
        public long MessageId { get; set; }

        /// <summary>
        /// Text and AttachmentFileName are left off the wire when null.
        /// </summary>
        [ProtoMember(3, Name = @"text")]
        public string Text { get; set; }

        [ProtoMember(4, Name = @"utcCreateTimestamp", IsRequired = true)]
        public long UtcCreateTimestamp { get; set; }

        /// <summary>
        /// AttachmentFileId and AttachmentFileSize have no presence tracking, so an absent value
        /// and a stored 0 read back the same.
        /// </summary>
        [ProtoMember(5, Name = @"attachmentFileId")]
        public long AttachmentFileId { get; set; }

        [ProtoMember(6, Name = @"attachmentFileName")]
        public string AttachmentFileName { get; set; }

        [ProtoMember(7, Name = @"attachmentFileSize")]
        public long AttachmentFileSize { get; set; }

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(ManagerId, ShouldSerializeManagerId(), nameof(ManagerId));
        }
    }
}
