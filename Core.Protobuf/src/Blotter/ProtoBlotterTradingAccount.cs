/*
 * Represents one trading account as it appears in a filter's white and black lists: a required
 * trader login plus optional broker name and environment strings. Each optional string has
 * ShouldSerialize and Reset methods, so protobuf-net skips it while null and Reset returns it to
 * that state. The login is always written, even as zero.
 */
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Blotter
{
    [ProtoContract()]
    [DebuggerDisplay("BrokerName:{BrokerName};Environment:{Environment};TraderLogin:{TraderLogin}")]
    public partial class ProtoBlotterTradingAccount : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"traderLogin", IsRequired = true)]
        public long TraderLogin { get; set; }

        [ProtoMember(2, Name = @"brokerName")]
        public string BrokerName { get; set; }
        public bool ShouldSerializeBrokerName() => BrokerName != null;
        public void ResetBrokerName() => BrokerName = null;

        [ProtoMember(3, Name = @"environment")]
        public string Environment { get; set; }
        public bool ShouldSerializeEnvironment() => Environment != null;
        public void ResetEnvironment() => Environment = null;

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            // Logged in alphabetical order rather than field order, matching DebuggerDisplay.
            builder
                .Property(BrokerName, nameof(BrokerName))
                .Property(Environment, nameof(Environment))
                .Property(TraderLogin, nameof(TraderLogin));
        }
    }
}
