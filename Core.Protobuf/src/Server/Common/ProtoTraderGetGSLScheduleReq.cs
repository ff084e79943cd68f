/*
 * Request naming one schedule by an unsigned id after the optional payload type. The id is
 * required, shown in the debugger view and is the only field logged.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    [DebuggerDisplay("ScheduleId:{ScheduleId}")]
    public partial class ProtoTraderGetGSLScheduleReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Unset reads as the schedule request code and is left off the wire.
        /// </summary>
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_TRADER_GET_GSL_SCHEDULE_REQ)]
        public ProtoCSPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_TRADER_GET_GSL_SCHEDULE_REQ; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Unsigned and required, so 0 is still written and negative ids cannot be expressed.
        /// </summary>
        [ProtoMember(2, Name = @"scheduleId", IsRequired = true)]
        public ulong ScheduleId { get; set; }

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(ScheduleId, nameof(ScheduleId));
        }
        /// <summary>
        /// The same code as a uint through IHasPayloadType.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
