/*
 * Request for a strategy provider's statistics over a range bounded by two long values. All three
 * data fields are required, so each is written even when it is 0. The payload type defaults to the
 * statistics request constant unless it is set.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.JavaMirror.Messages
{
    [ProtoContract()]
    [DebuggerDisplay("FromDate:{FromDate};StrategyProviderId:{StrategyProviderId};ToDate:{ToDate}")]
    public partial class ProtoJMProviderStatisticsReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoJMPayloadType.PROTO_JM_PROVIDER_STATISTICS_REQ)]
        public ProtoJMPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoJMPayloadType.PROTO_JM_PROVIDER_STATISTICS_REQ; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoJMPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"strategyProviderId", IsRequired = true)]
        public long StrategyProviderId { get; set; }

        /// <summary>
        /// Stored as given, with no check against ToDate, so any pair of values passes through this
        /// class unchanged.
        /// </summary>
        [ProtoMember(3, Name = @"fromDate", IsRequired = true)]
        public long FromDate { get; set; }

        [ProtoMember(4, Name = @"toDate", IsRequired = true)]
        public long ToDate { get; set; }

        /// <summary>
        /// Logs the three fields in alphabetical order as plain properties, not through
        /// TimestampProperty as the strategy provider's timestamps are.
        /// </summary>
        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(FromDate, nameof(FromDate))
                .Property(StrategyProviderId, nameof(StrategyProviderId))
                .Property(ToDate, nameof(ToDate));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
