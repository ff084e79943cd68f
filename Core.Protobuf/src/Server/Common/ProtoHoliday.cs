/*
 * Describes a holiday: a name, a date held as a long, a start and end second, a recurrence flag
 * and an optional schedule time zone string. It does not implement IHasPayloadType and has no
 * payload type field, unlike the request and response messages beside it.
 */
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    [DebuggerDisplay("EndSecond:{EndSecond};HolidayDate:{HolidayDate};IsRecurring:{IsRecurring};Name:{Name};ScheduleTimeZone:{ScheduleTimeZone};StartSecond:{StartSecond}")]
    public partial class ProtoHoliday : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"name")]
        public string Name { get; set; }
        /// <summary>
        /// Name and ScheduleTimeZone are optional strings. Null leaves the field off the wire, and
        /// the Reset methods set it back to null.
        /// </summary>
        public bool ShouldSerializeName() => Name != null;
        public void ResetName() => Name = null;

        /// <summary>
        /// HolidayDate, StartSecond, EndSecond and IsRecurring are required and always serialized,
        /// even as zero or false.
        /// </summary>
        [ProtoMember(2, Name = @"holidayDate", IsRequired = true)]
        public long HolidayDate { get; set; }

        [ProtoMember(3, Name = @"startSecond", IsRequired = true)]
        public int StartSecond { get; set; }

        [ProtoMember(4, Name = @"endSecond", IsRequired = true)]
        public int EndSecond { get; set; }

        [ProtoMember(5, Name = @"isRecurring", IsRequired = true)]
        public bool IsRecurring { get; set; }

        [ProtoMember(6, Name = @"scheduleTimeZone")]
        public string ScheduleTimeZone { get; set; }
        public bool ShouldSerializeScheduleTimeZone() => ScheduleTimeZone != null;
        public void ResetScheduleTimeZone() => ScheduleTimeZone = null;

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(EndSecond, nameof(EndSecond))
                .Property(HolidayDate, nameof(HolidayDate))
                .Property(IsRecurring, nameof(IsRecurring))
                .Property(Name, nameof(Name))
                .Property(ScheduleTimeZone, nameof(ScheduleTimeZone))
                .Property(StartSecond, nameof(StartSecond));
        }
    }
}
