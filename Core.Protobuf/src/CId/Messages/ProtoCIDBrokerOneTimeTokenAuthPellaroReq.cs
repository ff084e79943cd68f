/*
 * Describes a protobuf-net request that carries app, device, broker and client agent names plus a
 * one-time token. Each string field is written only when its ShouldSerialize method finds it
 * non-null, and its Reset method returns it to that unset state. The payload type falls back to
 * this message's own _REQ constant, so a decoded message that lacked field 1 still reports the
 * right type. The explicit IHasPayloadType member exposes that type as a uint for code that
 * dispatches on the number.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    [DebuggerDisplay("AppName:{AppName};BrokerName:{BrokerName};ClientAgent:{ClientAgent};DeviceName:{DeviceName};OneTimeToken:{OneTimeToken}")]
    public partial class ProtoCIDBrokerOneTimeTokenAuthPellaroReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        /// <summary>
        /// Holds fields that protobuf-net reads but this contract does not declare, so they are
        /// written back out if the message is serialized again. GetExtensionObject creates the
        /// holder only when createIfMissing is true.
        /// </summary>
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCIDPayloadType.PROTO_CID_BROKER_ONE_TIME_TOKEN_AUTH_PELLARO_REQ)]
        public ProtoCIDPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCIDPayloadType.PROTO_CID_BROKER_ONE_TIME_TOKEN_AUTH_PELLARO_REQ; set => __pbn__PayloadType = value; }
        /// <summary>
        /// True only after an explicit assignment. After ResetPayloadType the getter still returns
        /// the _REQ constant, but field 1 is skipped on write.
        /// </summary>
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCIDPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"appName")]
        public string AppName { get; set; }
        public bool ShouldSerializeAppName() => AppName != null;
        public void ResetAppName() => AppName = null;

        [ProtoMember(3, Name = @"deviceName")]
        public string DeviceName { get; set; }
        public bool ShouldSerializeDeviceName() => DeviceName != null;
        public void ResetDeviceName() => DeviceName = null;

        [ProtoMember(4, Name = @"brokerName")]
        public string BrokerName { get; set; }
        public bool ShouldSerializeBrokerName() => BrokerName != null;
        public void ResetBrokerName() => BrokerName = null;

        [ProtoMember(5, Name = @"clientAgent")]
        public string ClientAgent { get; set; }
        public bool ShouldSerializeClientAgent() => ClientAgent != null;
        public void ResetClientAgent() => ClientAgent = null;

        [ProtoMember(6, Name = @"oneTimeToken")]
        public string OneTimeToken { get; set; }
        /// <summary>
        /// Checks only for null, so an empty token string is still written.
        /// </summary>
        public bool ShouldSerializeOneTimeToken() => OneTimeToken != null;
        public void ResetOneTimeToken() => OneTimeToken = null;

        /// <summary>
        /// Logs fields in alphabetical order rather than field order. OneTimeToken alone goes
        /// through SecureProperty instead of Property.
        /// </summary>
        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(AppName, nameof(AppName))
                .Property(BrokerName, nameof(BrokerName))
                .Property(ClientAgent, nameof(ClientAgent))
                .Property(DeviceName, nameof(DeviceName))
                .SecureProperty(OneTimeToken, nameof(OneTimeToken));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
