/*
 * Event message carrying one optional ProtoGSLSchedule and a payload type that reads as
 * PROTO_GSL_SCHEDULE_CHANGED_EVENT until set; IHasPayloadType receives it as a uint.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    [DebuggerDisplay("Schedule:{Schedule}")]
    public partial class ProtoGSLScheduleChangedEvent : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_GSL_SCHEDULE_CHANGED_EVENT)]
        public ProtoCSPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_GSL_SCHEDULE_CHANGED_EVENT; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Optional: when null it is left off the wire, and a receiver then gets null.
        /// </summary>
        [ProtoMember(2, Name = @"schedule")]
        public ProtoGSLSchedule Schedule { get; set; }
        public bool ShouldSerializeSchedule() => Schedule != null;
        public void ResetSchedule() => Schedule = null;

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(Schedule, nameof(Schedule));
        }
        /// <summary>
        /// Casts PayloadType to uint, so the fallback value is reported when none was set.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
