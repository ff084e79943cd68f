/*
 * Holds one trader time-weighted ROI value at a timestamp, with no strategy provider id, and
 * serves as an entry in ProtoJMTWRoiByTraderRes.Roi.
 */
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.JavaMirror.Messages
{
    [ProtoContract()]
    [DebuggerDisplay("Timestamp:{Timestamp};TraderTimeWeightedRoi:{TraderTimeWeightedRoi}")]
    public partial class ProtoJMTWRoiByTrader : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"timestamp", IsRequired = true)]
        public long Timestamp { get; set; }

        /// <summary>
        /// Required like Timestamp, so a value of 0 is still written and cannot be mistaken for an
        /// absent field.
        /// </summary>
        [ProtoMember(2, Name = @"traderTimeWeightedRoi", IsRequired = true)]
        public long TraderTimeWeightedRoi { get; set; }

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .TimestampProperty(Timestamp, nameof(Timestamp))
                .Property(TraderTimeWeightedRoi, nameof(TraderTimeWeightedRoi));
        }
    }
}
