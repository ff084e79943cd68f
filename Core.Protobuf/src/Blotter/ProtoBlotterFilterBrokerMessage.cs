/*
 * Represents one per-broker switch inside a blotter filter: an optional broker name and a required
 * enabled flag.
 */
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Blotter
{
    [ProtoContract()]
    [DebuggerDisplay("BrokerName:{BrokerName};IsEnabled:{IsEnabled}")]
    public partial class ProtoBlotterFilterBrokerMessage : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"brokerName")]
        public string BrokerName { get; set; }
        /// <summary>
        /// protobuf-net calls this before writing field 1, so a null name is left out rather than
        /// written.
        /// </summary>
        public bool ShouldSerializeBrokerName() => BrokerName != null;
        public void ResetBrokerName() => BrokerName = null;

        /// <summary>
        /// Required, so false is still written.
        /// </summary>
        [ProtoMember(2, Name = @"isEnabled", IsRequired = true)]
        public bool IsEnabled { get; set; }

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(BrokerName, nameof(BrokerName))
                .Property(IsEnabled, nameof(IsEnabled));
        }
    }
}
