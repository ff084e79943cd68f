/*
 * Request for expected margin for one trader and one symbol, with the two ids required and two
 * optional long arrays, Volume and Stake, with PROTO_CALCULATE_EXPECTED_MARGIN_REQ as its default
 * payload type. Unlike the get-only lists in other messages, these arrays are settable and start
 * null, so a caller assigns a whole array at once.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    [DebuggerDisplay("Stake:{Stake};SymbolId:{SymbolId};TraderId:{TraderId};Volume:{Volume}")]
    public partial class ProtoCalculateExpectedMarginReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_CALCULATE_EXPECTED_MARGIN_REQ)]
        public ProtoCSPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CALCULATE_EXPECTED_MARGIN_REQ; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"traderId", IsRequired = true)]
        public long TraderId { get; set; }

        [ProtoMember(3, Name = @"symbolId", IsRequired = true)]
        public long SymbolId { get; set; }

        /// <summary>
        /// Null and empty arrays both produce no field 4 on the wire. A message with no entries
        /// reads back without any elements, so readers should treat null and empty alike.
        /// </summary>
        [ProtoMember(4, Name = @"volume")]
        public long[] Volume { get; set; }

        [ProtoMember(5, Name = @"stake")]
        public long[] Stake { get; set; }

        /// <summary>
        /// The log lists the fields in alphabetical order, not field-number order.
        /// </summary>
        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .ListProperty(Stake, nameof(Stake))
                .Property(SymbolId, nameof(SymbolId))
                .Property(TraderId, nameof(TraderId))
                .ListProperty(Volume, nameof(Volume));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
