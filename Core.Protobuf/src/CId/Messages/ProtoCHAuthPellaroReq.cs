/*
 * Login request carrying client and account details (app, device, broker, login, password,
 * keep-logged-in flag, client agent and client address), plus a payload type that defaults to
 * PROTO_CH_AUTH_PELLARO_REQ. Each string is written only when non-null, while KeepLoggedIn is
 * required and therefore always written, false included. Log sends every field except the payload
 * type to the builder, routing Password through SecureProperty instead of Property.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    [DebuggerDisplay("AppName:{AppName};BrokerName:{BrokerName};ClientAgent:{ClientAgent};ClientIp:{ClientIp};DeviceName:{DeviceName};KeepLoggedIn:{KeepLoggedIn};Login:{Login};Password:{Password}")]
    public partial class ProtoCHAuthPellaroReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCIDPayloadType.PROTO_CH_AUTH_PELLARO_REQ)]
        public ProtoCIDPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCIDPayloadType.PROTO_CH_AUTH_PELLARO_REQ; set => __pbn__PayloadType = value; }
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

        [ProtoMember(5, Name = @"login")]
        public string Login { get; set; }
        public bool ShouldSerializeLogin() => Login != null;
        public void ResetLogin() => Login = null;

        /// <summary>
        /// As with the other strings, null is the only value that keeps this field off the wire,
        /// and ResetPassword returns it to that state.
        /// </summary>
        [ProtoMember(6, Name = @"password")]
        public string Password { get; set; }
        public bool ShouldSerializePassword() => Password != null;
        public void ResetPassword() => Password = null;

        /// <summary>
        /// Required, so false is written as an explicit field rather than left out, as protobuf-net
        /// would otherwise do for a default bool.
        /// </summary>
        [ProtoMember(7, Name = @"keepLoggedIn", IsRequired = true)]
        public bool KeepLoggedIn { get; set; }

        [ProtoMember(8, Name = @"clientAgent")]
        public string ClientAgent { get; set; }
        public bool ShouldSerializeClientAgent() => ClientAgent != null;
        public void ResetClientAgent() => ClientAgent = null;

        [ProtoMember(9, Name = @"clientIp")]
        public string ClientIp { get; set; }
        public bool ShouldSerializeClientIp() => ClientIp != null;
        public void ResetClientIp() => ClientIp = null;

        /// <summary>
        /// Passes the eight data fields in name order, not field-number order; the payload type is
        /// not logged.
        /// </summary>
        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(AppName, nameof(AppName))
                .Property(BrokerName, nameof(BrokerName))
                .Property(ClientAgent, nameof(ClientAgent))
                .Property(ClientIp, nameof(ClientIp))
                .Property(DeviceName, nameof(DeviceName))
                .Property(KeepLoggedIn, nameof(KeepLoggedIn))
                .Property(Login, nameof(Login))
                .SecureProperty(Password, nameof(Password));
        }
        /// <summary>
        /// Exposes the enum as its raw number for IHasPayloadType, returning the REQ constant's
        /// value when PayloadType was never set.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
