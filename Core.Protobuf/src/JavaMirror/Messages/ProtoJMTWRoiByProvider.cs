/*
 * Holds one provider time-weighted ROI value at a timestamp for a strategy provider, used as an
 * element of ProtoJMTWRoiByProviderRes.Roi and so carrying no payload type or IHasPayloadType of
 * its own.
 */
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.JavaMirror.Messages
{
    [ProtoContract()]
    [DebuggerDisplay("ProviderTimeWeightedRoi:{ProviderTimeWeightedRoi};StrategyProviderId:{StrategyProviderId};Timestamp:{Timestamp}")]
    public partial class ProtoJMTWRoiByProvider : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// All three fields are required, so each is written even when 0, and the field numbers
        /// here, not member order, fix the wire layout.
        /// </summary>
        [ProtoMember(1, Name = @"timestamp", IsRequired = true)]
        public long Timestamp { get; set; }

        [ProtoMember(2, Name = @"providerTimeWeightedRoi", IsRequired = true)]
        public long ProviderTimeWeightedRoi { get; set; }

        [ProtoMember(3, Name = @"strategyProviderId", IsRequired = true)]
        public long StrategyProviderId { get; set; }

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(ProviderTimeWeightedRoi, nameof(ProviderTimeWeightedRoi))
                .Property(StrategyProviderId, nameof(StrategyProviderId))
                .TimestampProperty(Timestamp, nameof(Timestamp));
        }
    }
}
