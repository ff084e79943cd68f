/*
 * One range bar as a protobuf-net contract. Open price, open time, high and low are required,
 * while Close is optional and has a nullable backing field. DebuggerDisplay shows all five values
 * in the debugger, and Log hands them to the builder with Close first.
 */
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    [DebuggerDisplay("Close:{Close};High:{High};Low:{Low};OpenPrice:{OpenPrice};OpenTime:{OpenTime}")]
    public partial class ProtoRangebar : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Close reads 0 when unset. ShouldSerializeClose separates that case from an explicit 0,
        /// and Log passes the same flag to the builder.
        /// </summary>
        [ProtoMember(1, Name = @"close")]
        public long Close { get => __pbn__Close.GetValueOrDefault(); set => __pbn__Close = value; }
        public bool ShouldSerializeClose() => __pbn__Close != null;
        public void ResetClose() => __pbn__Close = null;
        private long? __pbn__Close;

        [ProtoMember(2, Name = @"openPrice", IsRequired = true)]
        public long OpenPrice { get; set; }

        [ProtoMember(3, Name = @"openTime", IsRequired = true)]
        public long OpenTime { get; set; }

        [ProtoMember(4, Name = @"high", IsRequired = true)]
        public long High { get; set; }

        [ProtoMember(5, Name = @"low", IsRequired = true)]
        public long Low { get; set; }

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(Close, ShouldSerializeClose(), nameof(Close))
                .Property(High, nameof(High))
                .Property(Low, nameof(Low))
                .Property(OpenPrice, nameof(OpenPrice))
                .Property(OpenTime, nameof(OpenTime));
        }
    }
}
