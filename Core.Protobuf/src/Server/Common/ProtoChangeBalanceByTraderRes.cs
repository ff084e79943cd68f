/*
 * Response that carries only its payload type, PROTO_CHANGE_BALANCE_BY_TRADER_RES unless changed,
 * so receiving the message is the whole reply.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    public partial class ProtoChangeBalanceByTraderRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_CHANGE_BALANCE_BY_TRADER_RES)]
        public ProtoCSPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CHANGE_BALANCE_BY_TRADER_RES; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        /// <summary>
        /// The log hook records nothing. The payload type is exposed separately through
        /// IHasPayloadType, and extension data is never passed to the builder.
        /// </summary>
        void ILoggableProtoObject.Log(IProtoLogBuilder builder) { }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
