/*
 * Holds a broker name and an ordered list of string item keys; protobuf keeps repeated elements in
 * sequence, so the list order survives a round trip.
 */
using System.Collections.Generic;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    [DebuggerDisplay("BrokerName:{BrokerName};ItemKey:{ItemKey}")]
    public partial class ProtoHubCloudSymbolWatchListOrder : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"brokerName")]
        public string BrokerName { get; set; }
        /// <summary>
        /// Field 1 is written only while BrokerName is non-null.
        /// </summary>
        public bool ShouldSerializeBrokerName() => BrokerName != null;
        public void ResetBrokerName() => BrokerName = null;

        /// <summary>
        /// Created empty and get-only; keys are appended, and duplicates are kept as separate
        /// entries.
        /// </summary>
        [ProtoMember(2, Name = @"itemKey")]
        public List<string> ItemKey { get; } = new List<string>();

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(BrokerName, nameof(BrokerName))
                .ListProperty(ItemKey, nameof(ItemKey));
        }
    }
}
