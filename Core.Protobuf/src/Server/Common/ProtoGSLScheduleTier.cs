/*
 * A pair of required long values, StartTime and Multiplier, each always written; it is the item
 * type of ProtoGSLSchedule.Tiers.
 */
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    [DebuggerDisplay("Multiplier:{Multiplier};StartTime:{StartTime}")]
    public partial class ProtoGSLScheduleTier : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// A plain long with no unit conversion in this class.
        /// </summary>
        [ProtoMember(1, Name = @"startTime", IsRequired = true)]
        public long StartTime { get; set; }

        [ProtoMember(2, Name = @"multiplier", IsRequired = true)]
        public long Multiplier { get; set; }

        /// <summary>
        /// Logs Multiplier before StartTime, alphabetically rather than in field order.
        /// </summary>
        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(Multiplier, nameof(Multiplier))
                .Property(StartTime, nameof(StartTime));
        }
    }
}
