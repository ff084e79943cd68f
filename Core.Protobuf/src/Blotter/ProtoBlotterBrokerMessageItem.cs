/*
 * A protobuf-net contract whose fields are all optional, with explicit presence tracking for the
 * trade side.
 */
using System.Collections.Generic;
using ProtoBuf;
using Core.Protobuf.Common;
using Core.Protobuf.Server.Common;

namespace Core.Protobuf.Blotter
{
    /// <summary>Payload of a broker message; a message with a symbol proposes an order on it.</summary>
    [ProtoContract()]
    public partial class ProtoBlotterBrokerMessageItem : IExtensible, ILoggableProtoObject
    {
        /// <summary>
        /// Unknown fields are kept here through protobuf-net's extension mechanism and survive a
        /// round trip.
        /// </summary>
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"title")]
        public string Title { get; set; }

        [ProtoMember(2, Name = @"summary")]
        public string Summary { get; set; }

        [ProtoMember(3, Name = @"imageUrl")]
        public string ImageUrl { get; set; }

        [ProtoMember(4, Name = @"symbolName")]
        public string SymbolName { get; set; }

        /// <summary>
        /// The getter returns the enum default when nothing is set; ShouldSerializeTradeSide tells
        /// an unset side from one set to that default.
        /// </summary>
        [ProtoMember(5, Name = @"tradeSide")]
        public ProtoTradeSide TradeSide { get => __pbn__TradeSide.GetValueOrDefault(); set => __pbn__TradeSide = value; }
        public bool ShouldSerializeTradeSide() => __pbn__TradeSide != null;
        private ProtoTradeSide? __pbn__TradeSide;

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            // TradeSide is passed to the log builder together with its presence flag, not as a
            // value alone.
            builder
                .Property(Title, nameof(Title))
                .Property(Summary, nameof(Summary))
                .Property(ImageUrl, nameof(ImageUrl))
                .Property(SymbolName, nameof(SymbolName))
                .Property(TradeSide, ShouldSerializeTradeSide(), nameof(TradeSide));
        }
    }
}
