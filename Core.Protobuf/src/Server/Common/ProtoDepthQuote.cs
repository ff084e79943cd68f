/*
 * One depth entry with a required id and size, plus an optional ask, bid and fractional size. Each
 * optional value has a nullable backing field, so absence is kept apart from zero.
 */
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    [DebuggerDisplay("Ask:{Ask};Bid:{Bid};FractionalSize:{FractionalSize};Id:{Id};Size:{Size}")]
    public partial class ProtoDepthQuote : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Ask and Bid are separately optional, so a quote may carry either, both or neither. A
        /// missing side reads as 0, so check ShouldSerializeAsk or ShouldSerializeBid before
        /// treating 0 as a price.
        /// </summary>
        [ProtoMember(1, Name = @"ask")]
        public long Ask { get => __pbn__Ask.GetValueOrDefault(); set => __pbn__Ask = value; }
        public bool ShouldSerializeAsk() => __pbn__Ask != null;
        public void ResetAsk() => __pbn__Ask = null;
        private long? __pbn__Ask;

        [ProtoMember(2, Name = @"bid")]
        public long Bid { get => __pbn__Bid.GetValueOrDefault(); set => __pbn__Bid = value; }
        public bool ShouldSerializeBid() => __pbn__Bid != null;
        public void ResetBid() => __pbn__Bid = null;
        private long? __pbn__Bid;

        [ProtoMember(3, Name = @"size", IsRequired = true)]
        public long Size { get; set; }

        /// <summary>
        /// Optional alongside the required Size; it reads 0 when unset.
        /// </summary>
        [ProtoMember(4, Name = @"fractionalSize")]
        public long FractionalSize { get => __pbn__FractionalSize.GetValueOrDefault(); set => __pbn__FractionalSize = value; }
        public bool ShouldSerializeFractionalSize() => __pbn__FractionalSize != null;
        public void ResetFractionalSize() => __pbn__FractionalSize = null;
        private long? __pbn__FractionalSize;

        /// <summary>
        /// Required, so it is written even when 0.
        /// </summary>
        [ProtoMember(5, Name = @"id", IsRequired = true)]
        public long Id { get; set; }

        /// <summary>
        /// Logs in alphabetical order; the three optional values pass their set flags.
        /// </summary>
        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(Ask, ShouldSerializeAsk(), nameof(Ask))
                .Property(Bid, ShouldSerializeBid(), nameof(Bid))
                .Property(FractionalSize, ShouldSerializeFractionalSize(), nameof(FractionalSize))
                .Property(Id, nameof(Id))
                .Property(Size, nameof(Size));
        }
    }
}
