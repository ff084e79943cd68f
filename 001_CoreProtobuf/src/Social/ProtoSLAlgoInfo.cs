using System;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Social
{
    [ProtoContract()]
    [DebuggerDisplay("AlgoInfo:{AlgoInfo};AlgorithmId:{AlgorithmId};LocalTitle:{LocalTitle};Type:{Type}")]
    public partial class ProtoSLAlgoInfo : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"algoInfo")]
        public ProtoSLAlgoInfo AlgoInfo { get; set; }
        public bool ShouldSerializeAlgoInfo() => AlgoInfo != null;
        public void ResetAlgoInfo() => AlgoInfo = null;

        [ProtoMember(2, Name = @"localTitle")]
        public string LocalTitle { get; set; }
        public bool ShouldSerializeLocalTitle() => LocalTitle != null;
        public void ResetLocalTitle() => LocalTitle = null;

        [ProtoMember(3, Name = @"algorithmId", IsRequired = true)]
        public long AlgorithmId { get; set; }

        [ProtoMember(4, Name = @"type", IsRequired = true)]
        public ProtoSLAlgoType Type { get; set; } = ProtoSLAlgoType.BOT;

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(AlgoInfo, nameof(AlgoInfo))
                .Property(AlgorithmId, nameof(AlgorithmId))
                .Property(LocalTitle, nameof(LocalTitle))
                .Property(Type, nameof(Type));
        }
    }
}
