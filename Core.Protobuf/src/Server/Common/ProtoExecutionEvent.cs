/*
 * Event message for one execution. It has a required execution type plus an optional deal, error
 * code, position and order, each written only when non-null. It also implements
 * IProtoPositionChangedEvent, and its payload type falls back to PROTO_EXECUTION_EVENT and reaches
 * IHasPayloadType as a uint.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    [DebuggerDisplay("Deal:{Deal};ErrorCode:{ErrorCode};ExecutionType:{ExecutionType}")]
    public partial class ProtoExecutionEvent : IExtensible, ILoggableProtoObject, IHasPayloadType, IProtoPositionChangedEvent
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_EXECUTION_EVENT)]
        public ProtoCSPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_EXECUTION_EVENT; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Defaults to Swap, and the field is required, so an event whose type is never set is sent
        /// as Swap.
        /// </summary>
        [ProtoMember(2, Name = @"executionType", IsRequired = true)]
        public ProtoExecutionType ExecutionType { get; set; } = ProtoExecutionType.Swap;

        /// <summary>
        /// Reference fields use null for absence: ShouldSerializeDeal checks only that, and
        /// ResetDeal clears the reference.
        /// </summary>
        [ProtoMember(3, Name = @"deal")]
        public ProtoDeal Deal { get; set; }
        public bool ShouldSerializeDeal() => Deal != null;
        public void ResetDeal() => Deal = null;

        /// <summary>
        /// Null when no error is sent; an empty string would still be written.
        /// </summary>
        [ProtoMember(4, Name = @"errorCode")]
        public string ErrorCode { get; set; }
        public bool ShouldSerializeErrorCode() => ErrorCode != null;
        public void ResetErrorCode() => ErrorCode = null;

        [ProtoMember(5, Name = @"position")]
        public ProtoPosition Position { get; set; }
        public bool ShouldSerializePosition() => Position != null;
        public void ResetPosition() => Position = null;

        [ProtoMember(6, Name = @"order")]
        public ProtoOrder Order { get; set; }
        public bool ShouldSerializeOrder() => Order != null;
        public void ResetOrder() => Order = null;

        /// <summary>
        /// The optional parts are passed by value alone, with null marking absence, so no set flags
        /// are given here.
        /// </summary>
        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(Deal, nameof(Deal))
                .Property(ErrorCode, nameof(ErrorCode))
                .Property(ExecutionType, nameof(ExecutionType))
                .Property(Position, nameof(Position))
                .Property(Order, nameof(Order));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
