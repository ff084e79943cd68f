/*
 * Pairs a time frame with an ROI value as a nested protobuf-net message. Both fields are required,
 * so both are always written. Log lists them in alphabetical order rather than field order.
 */
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.JavaMirror.Messages
{
    [ProtoContract()]
    [DebuggerDisplay("Roi:{Roi};TimeFrameRoi:{TimeFrameRoi}")]
    public partial class ProtoJMPeriodTWRoi : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Starts at Week, so an instance that is never changed still carries Week on the wire.
        /// </summary>
        [ProtoMember(1, Name = @"timeFrameRoi", IsRequired = true)]
        public ProtoTimeFrameRoi TimeFrameRoi { get; set; } = ProtoTimeFrameRoi.Week;

        [ProtoMember(2, Name = @"roi", IsRequired = true)]
        public long Roi { get; set; }

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(Roi, nameof(Roi))
                .Property(TimeFrameRoi, nameof(TimeFrameRoi));
        }
    }
}
