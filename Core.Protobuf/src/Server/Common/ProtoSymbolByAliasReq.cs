/*
 * Looks up symbols by alias. It carries two independent string lists, one for each alias kind, and
 * either one may be empty. The payload type defaults to PROTO_SYMBOL_BY_ALIAS_REQ through the
 * getter. Both lists are get-only, so callers add to them before serializing and read them after
 * deserializing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    public partial class ProtoSymbolByAliasReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_SYMBOL_BY_ALIAS_REQ)]
        public ProtoCSPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_SYMBOL_BY_ALIAS_REQ; set => __pbn__PayloadType = value; }
        /// <summary>
        /// Unset on a new request, so field 1 is omitted.
        /// </summary>
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Each string is written as its own field-2 entry, and duplicates are kept.
        /// </summary>
        [ProtoMember(2, Name = @"autochartistAlias")]
        public List<string> AutochartistAlias { get; } = new List<string>();

        /// <summary>
        /// Separate from AutochartistAlias. Entries are not matched up with it by position.
        /// </summary>
        [ProtoMember(3, Name = @"tradingCentralAlias")]
        public List<string> TradingCentralAlias { get; } = new List<string>();

        /// <summary>
        /// Logs both alias lists.
        /// </summary>
        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .ListProperty(AutochartistAlias, nameof(AutochartistAlias))
                .ListProperty(TradingCentralAlias, nameof(TradingCentralAlias));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
