/*
 * A request carrying a nickname and a broker name, both optional strings, under the
 * PROTO_CID_PARTNER_ID_BY_NICKNAME_REQ payload type.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    [DebuggerDisplay("BrokerName:{BrokerName};NickName:{NickName}")]
    public partial class ProtoCIDPartnerIdByNicknameReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCIDPayloadType.PROTO_CID_PARTNER_ID_BY_NICKNAME_REQ)]
        public ProtoCIDPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCIDPayloadType.PROTO_CID_PARTNER_ID_BY_NICKNAME_REQ; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCIDPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"nickName")]
        public string NickName { get; set; }
        /// <summary>
        /// A null NickName makes this false, so field 2 is omitted and reads back as null;
        /// ResetNickName restores that state.
        /// </summary>
        public bool ShouldSerializeNickName() => NickName != null;
        public void ResetNickName() => NickName = null;

        [ProtoMember(3, Name = @"brokerName")]
        public string BrokerName { get; set; }
        /// <summary>
        /// BrokerName, field 3, follows the same null rule.
        /// </summary>
        public bool ShouldSerializeBrokerName() => BrokerName != null;
        public void ResetBrokerName() => BrokerName = null;

        /// <summary>
        /// Logs BrokerName, then NickName, the order the DebuggerDisplay text also uses. No
        /// presence flag is passed, so a null goes to the builder as it is.
        /// </summary>
        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(BrokerName, nameof(BrokerName))
                .Property(NickName, nameof(NickName));
        }
        /// <summary>
        /// Gives the payload type as a uint for number-based dispatch.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
