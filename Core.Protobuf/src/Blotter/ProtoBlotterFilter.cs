/*
 * Holds a blotter filter as seven repeated protobuf-net fields: excluded item types,
 * trading-account white and black lists, per-broker message switches, and three string lists of
 * symbols and assets. The get and update messages nest this class as their Filter field. All lists
 * are getter-only and created with the object, so callers fill them in place and never see null,
 * and an empty list writes nothing. Log walks the lists in alphabetical order, matching
 * DebuggerDisplay, not in field-number order.
 */
using System.Collections.Generic;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;
using Core.Protobuf.Server.Common;

namespace Core.Protobuf.Blotter
{
    [ProtoContract()]
    [DebuggerDisplay("Assets:{Assets};AutochartistSymbols:{AutochartistSymbols};BrokerMessage:{BrokerMessage};ExcludedTypes:{ExcludedTypes};TradingAccountBlackList:{TradingAccountBlackList};TradingAccountWhiteList:{TradingAccountWhiteList};TradingCentralSymbols:{TradingCentralSymbols}")]
    public partial class ProtoBlotterFilter : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Each entry goes on the wire as its numeric ProtoBlotterItemType value, for example
        /// Deposit as 1.
        /// </summary>
        [ProtoMember(1, Name = @"excludedTypes")]
        public List<ProtoBlotterItemType> ExcludedTypes { get; } = new List<ProtoBlotterItemType>();

        /// <summary>
        /// Both account lists hold ProtoBlotterTradingAccount entries, and each entry has a
        /// required trader login.
        /// </summary>
        [ProtoMember(2, Name = @"tradingAccountWhiteList")]
        public List<ProtoBlotterTradingAccount> TradingAccountWhiteList { get; } = new List<ProtoBlotterTradingAccount>();

        [ProtoMember(3, Name = @"tradingAccountBlackList")]
        public List<ProtoBlotterTradingAccount> TradingAccountBlackList { get; } = new List<ProtoBlotterTradingAccount>();

        /// <summary>
        /// Each entry pairs an optional broker name with a required enabled flag.
        /// </summary>
        [ProtoMember(4, Name = @"brokerMessage")]
        public List<ProtoBlotterFilterBrokerMessage> BrokerMessage { get; } = new List<ProtoBlotterFilterBrokerMessage>();

        [ProtoMember(5, Name = @"tradingCentralSymbols")]
        public List<string> TradingCentralSymbols { get; } = new List<string>();

        [ProtoMember(6, Name = @"autochartistSymbols")]
        public List<string> AutochartistSymbols { get; } = new List<string>();

        [ProtoMember(7, Name = @"assets")]
        public List<string> Assets { get; } = new List<string>();

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .ListProperty(Assets, nameof(Assets))
                .ListProperty(AutochartistSymbols, nameof(AutochartistSymbols))
                .ListProperty(BrokerMessage, nameof(BrokerMessage))
                .ListProperty(ExcludedTypes, nameof(ExcludedTypes))
                .ListProperty(TradingAccountBlackList, nameof(TradingAccountBlackList))
                .ListProperty(TradingAccountWhiteList, nameof(TradingAccountWhiteList))
                .ListProperty(TradingCentralSymbols, nameof(TradingCentralSymbols));
        }
    }
}
