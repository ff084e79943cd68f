/*
 * Wraps one ProtoSLUpdatableAlgoInfo in field 1 and is the element type of
 * ProtoSLAlgoSearchRes.AlgoInfo. It has no payload type, and its log entry is just that nested
 * value.
 */
using System;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Social
{
    [ProtoContract()]
    [DebuggerDisplay("AlgoInfo:{AlgoInfo}")]
    public partial class ProtoSLAlgoInfo : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"algoInfo")]
        public ProtoSLUpdatableAlgoInfo AlgoInfo { get; set; }
        /// <summary>
        /// A null AlgoInfo omits field 1, and a decoded message without that field leaves the
        /// property null.
        /// </summary>
        public bool ShouldSerializeAlgoInfo() => AlgoInfo != null;
        public void ResetAlgoInfo() => AlgoInfo = null;

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(AlgoInfo, nameof(AlgoInfo));
        }
    }
}
