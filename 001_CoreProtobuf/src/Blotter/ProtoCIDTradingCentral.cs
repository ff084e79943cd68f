using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.CId.Messages;
using Core.Protobuf.Common;
using Core.Protobuf.Server.Common;

namespace Core.Protobuf.Blotter
{
    [ProtoContract()]
    [DebuggerDisplay("Symbol:{Symbol};Term:{Term}")]
    public partial class ProtoCIDTradingCentral : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"symbol")]
        public string Symbol { get; set; }
        public bool ShouldSerializeSymbol() => Symbol != null;
        public void ResetSymbol() => Symbol = null;

        [ProtoMember(2, Name = @"term", IsRequired = true)]
        public ProtoCIDAnalyticalDataTargetTerm Term { get; set; } = ProtoCIDAnalyticalDataTargetTerm.CIdTcSignalTargetTermShort;

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(Symbol, nameof(Symbol))
                .Property(Term, nameof(Term));
        }
    }
}
