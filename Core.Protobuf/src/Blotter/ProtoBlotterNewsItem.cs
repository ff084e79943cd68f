/*
 * Represents one news article as four optional protobuf-net string fields: title, summary, image
 * URL and content. Each field is left off the wire while it is null. Log passes all four to the
 * builder, including the full Content string.
 */
using System.Collections.Generic;
using ProtoBuf;
using Core.Protobuf.Common;
using Core.Protobuf.Server.Common;

namespace Core.Protobuf.Blotter
{
    /// <summary>Payload of a financial or crypto news article in the feed.</summary>
    [ProtoContract()]
    public partial class ProtoBlotterNewsItem : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"title")]
        public string Title { get; set; }

        [ProtoMember(2, Name = @"summary")]
        public string Summary { get; set; }

        [ProtoMember(3, Name = @"imageUrl")]
        public string ImageUrl { get; set; }

        [ProtoMember(4, Name = @"content")]
        public string Content { get; set; }

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(Title, nameof(Title))
                .Property(Summary, nameof(Summary))
                .Property(ImageUrl, nameof(ImageUrl))
                .Property(Content, nameof(Content));
        }
    }
}
