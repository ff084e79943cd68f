/*
 * Request for the current tick bar of one symbol and period, with PROTO_CURRENT_TICKBAR_REQ as its
 * default payload type. Both fields are required and are logged period first.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    [DebuggerDisplay("Period:{Period};SymbolId:{SymbolId}")]
    public partial class ProtoCurrentTickbarReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_CURRENT_TICKBAR_REQ)]
        public ProtoCSPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CURRENT_TICKBAR_REQ; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        /// <summary>
        /// SymbolId is a ulong here, while ProtoCalculateExpectedMarginReq uses long, so callers
        /// that convert between the two must avoid negative values.
        /// </summary>
        [ProtoMember(2, Name = @"symbolId", IsRequired = true)]
        public ulong SymbolId { get; set; }

        /// <summary>
        /// Starts at AnyTickbar, so a request whose period is never set still sends that value.
        /// </summary>
        [ProtoMember(3, Name = @"period", IsRequired = true)]
        public ProtoTickbarPeriod Period { get; set; } = ProtoTickbarPeriod.AnyTickbar;

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(Period, nameof(Period))
                .Property(SymbolId, nameof(SymbolId));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
