/*
 * Pairs a symbol name with its two aliases as three optional strings. It has no payload type, so
 * it is sent as an entry of ProtoSymbolAliasListRes. Presence of each string is tracked by null,
 * and Log writes all three.
 */
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    [DebuggerDisplay("AutochartistAlias:{AutochartistAlias};Name:{Name};TradingCentralAlias:{TradingCentralAlias}")]
    public partial class ProtoSymbolAlias : IExtensible, ILoggableProtoObject
    {
        /// <summary>
        /// Keeps wire fields this class does not declare, created only when asked for, so they can
        /// be re-sent.
        /// </summary>
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Null means unset and nothing is written. An empty string is written.
        /// </summary>
        [ProtoMember(1, Name = @"name")]
        public string Name { get; set; }
        public bool ShouldSerializeName() => Name != null;
        public void ResetName() => Name = null;

        /// <summary>
        /// Independent of Name: any mix of the three strings may be present.
        /// </summary>
        [ProtoMember(2, Name = @"autochartistAlias")]
        public string AutochartistAlias { get; set; }
        public bool ShouldSerializeAutochartistAlias() => AutochartistAlias != null;
        public void ResetAutochartistAlias() => AutochartistAlias = null;

        [ProtoMember(3, Name = @"tradingCentralAlias")]
        public string TradingCentralAlias { get; set; }
        public bool ShouldSerializeTradingCentralAlias() => TradingCentralAlias != null;
        public void ResetTradingCentralAlias() => TradingCentralAlias = null;

        /// <summary>
        /// Passes the strings as they are, including nulls for unset ones.
        /// </summary>
        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(AutochartistAlias, nameof(AutochartistAlias))
                .Property(Name, nameof(Name))
                .Property(TradingCentralAlias, nameof(TradingCentralAlias));
        }
    }
}
