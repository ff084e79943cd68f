/*
 * Event that pairs an optional ProtoDepositWithdraw with the required login of a trader, with
 * PROTO_CS_BLOTTER_EXECUTION_EVENT as its default payload type. The nested message is left out
 * while null, whereas TraderLogin is always written. The log hook records both fields.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    [DebuggerDisplay("DepositWithdraw:{DepositWithdraw};TraderLogin:{TraderLogin}")]
    public partial class ProtoCSBlotterExecutionEvent : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_CS_BLOTTER_EXECUTION_EVENT)]
        public ProtoCSPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CS_BLOTTER_EXECUTION_EVENT; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Null on the sending side means field 2 is skipped, and a reader that received no field 2
        /// also sees null. Nothing here allocates a default instance.
        /// </summary>
        [ProtoMember(2, Name = @"depositWithdraw")]
        public ProtoDepositWithdraw DepositWithdraw { get; set; }
        public bool ShouldSerializeDepositWithdraw() => DepositWithdraw != null;
        public void ResetDepositWithdraw() => DepositWithdraw = null;

        /// <summary>
        /// A plain long with no presence tracking, so an unset login goes out as 0.
        /// </summary>
        [ProtoMember(3, Name = @"traderLogin", IsRequired = true)]
        public long TraderLogin { get; set; }

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(DepositWithdraw, nameof(DepositWithdraw))
                .Property(TraderLogin, nameof(TraderLogin));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
