/*
 * One point of a financial history: a timestamp with equity, balance and minimum and maximum
 * equity, all as 64-bit integers in required fields 1 to 5. Unlike the request and response types,
 * it implements no IHasPayloadType and has no type tag.
 */
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.JavaMirror.Messages
{
    [ProtoContract()]
    [DebuggerDisplay("Balance:{Balance};Equity:{Equity};MaxEquity:{MaxEquity};MinEquity:{MinEquity};Timestamp:{Timestamp}")]
    public partial class ProtoJMFinancialHistory : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Required, so it is written even when 0; the four amount fields below follow the same
        /// rule.
        /// </summary>
        [ProtoMember(1, Name = @"timestamp", IsRequired = true)]
        public long Timestamp { get; set; }

        [ProtoMember(2, Name = @"equity", IsRequired = true)]
        public long Equity { get; set; }

        [ProtoMember(3, Name = @"balance", IsRequired = true)]
        public long Balance { get; set; }

        [ProtoMember(4, Name = @"minEquity", IsRequired = true)]
        public long MinEquity { get; set; }

        [ProtoMember(5, Name = @"maxEquity", IsRequired = true)]
        public long MaxEquity { get; set; }

        /// <summary>
        /// Properties reach the builder in name order, not field order. Timestamp goes through
        /// TimestampProperty instead of Property.
        /// </summary>
        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(Balance, nameof(Balance))
                .Property(Equity, nameof(Equity))
                .Property(MaxEquity, nameof(MaxEquity))
                .Property(MinEquity, nameof(MinEquity))
                .TimestampProperty(Timestamp, nameof(Timestamp));
        }
    }
}
