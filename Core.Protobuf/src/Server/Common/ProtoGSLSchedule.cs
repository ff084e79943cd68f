/*
 * Describes one schedule with a required id and deleted flag, an optional name, and an ordered
 * list of ProtoGSLScheduleTier entries.
 */
using System.Collections.Generic;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    [DebuggerDisplay("IsDeleted:{IsDeleted};Name:{Name};ScheduleId:{ScheduleId};Tiers:{Tiers}")]
    public partial class ProtoGSLSchedule : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Get-only and never null; tiers keep the order in which they were added.
        /// </summary>
        [ProtoMember(1, Name = @"tiers")]
        public List<ProtoGSLScheduleTier> Tiers { get; } = new List<ProtoGSLScheduleTier>();

        [ProtoMember(2, Name = @"scheduleId", IsRequired = true)]
        public long ScheduleId { get; set; }

        [ProtoMember(3, Name = @"name")]
        public string Name { get; set; }
        public bool ShouldSerializeName() => Name != null;
        public void ResetName() => Name = null;

        /// <summary>
        /// Required bool, always written, so false goes on the wire too.
        /// </summary>
        [ProtoMember(4, Name = @"isDeleted", IsRequired = true)]
        public bool IsDeleted { get; set; }

        /// <summary>
        /// Logs in alphabetical order, with the tier list last.
        /// </summary>
        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(IsDeleted, nameof(IsDeleted))
                .Property(Name, nameof(Name))
                .Property(ScheduleId, nameof(ScheduleId))
                .ListProperty(Tiers, nameof(Tiers));
        }
    }
}
