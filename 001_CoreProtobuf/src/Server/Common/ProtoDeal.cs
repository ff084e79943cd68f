using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    [DebuggerDisplay("DealStatus:{DealStatus};SymbolId:{SymbolId}")]
    public partial class ProtoDeal : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"dealStatus", IsRequired = true)]
        public ProtoDealStatus DealStatus { get; set; } = ProtoDealStatus.Filled;

        [ProtoMember(2, Name = @"symbolId", IsRequired = true)]
        public long SymbolId { get; set; }

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(DealStatus, nameof(DealStatus))
                .Property(SymbolId, nameof(SymbolId));
        }
    }
}
