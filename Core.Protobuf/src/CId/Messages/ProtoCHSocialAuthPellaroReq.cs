/*
 * Carries a sign-in request made through an outside provider. It holds an access token, the
 * provider name, client details (app, device, agent, IP, preferred language), the broker name and
 * a keep-logged-in flag. Every string is optional and dropped when null, while the flag is
 * required and always written. The payload type uses the same nullable fallback as the other
 * messages.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    [DebuggerDisplay("AccessToken:{AccessToken};AppName:{AppName};BrokerName:{BrokerName};ClientAgent:{ClientAgent};ClientIp:{ClientIp};DeviceName:{DeviceName};KeepLoggedIn:{KeepLoggedIn};PreferredLanguage:{PreferredLanguage};Provider:{Provider}")]
    public partial class ProtoCHSocialAuthPellaroReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCIDPayloadType.PROTO_CH_SOCIAL_AUTH_PELLARO_REQ)]
        public ProtoCIDPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCIDPayloadType.PROTO_CH_SOCIAL_AUTH_PELLARO_REQ; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        /// <summary>
        /// When this is null the getter returns PROTO_CH_SOCIAL_AUTH_PELLARO_REQ, but field 1 is
        /// written only after an explicit assignment.
        /// </summary>
        private ProtoCIDPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Each string below pairs a ShouldSerialize method that drops null with a Reset method
        /// that restores null. An empty string counts as set and is written.
        /// </summary>
        [ProtoMember(2, Name = @"appName")]
        public string AppName { get; set; }
        public bool ShouldSerializeAppName() => AppName != null;
        public void ResetAppName() => AppName = null;

        [ProtoMember(3, Name = @"deviceName")]
        public string DeviceName { get; set; }
        public bool ShouldSerializeDeviceName() => DeviceName != null;
        public void ResetDeviceName() => DeviceName = null;

        [ProtoMember(4, Name = @"accessToken")]
        public string AccessToken { get; set; }
        public bool ShouldSerializeAccessToken() => AccessToken != null;
        public void ResetAccessToken() => AccessToken = null;

        /// <summary>
        /// IsRequired forces the flag onto the wire even when it is false, so a reader always gets
        /// an explicit value instead of an absent field.
        /// </summary>
        [ProtoMember(5, Name = @"keepLoggedIn", IsRequired = true)]
        public bool KeepLoggedIn { get; set; }

        [ProtoMember(6, Name = @"provider")]
        public string Provider { get; set; }
        public bool ShouldSerializeProvider() => Provider != null;
        public void ResetProvider() => Provider = null;

        [ProtoMember(7, Name = @"clientAgent")]
        public string ClientAgent { get; set; }
        public bool ShouldSerializeClientAgent() => ClientAgent != null;
        public void ResetClientAgent() => ClientAgent = null;

        [ProtoMember(8, Name = @"clientIp")]
        public string ClientIp { get; set; }
        public bool ShouldSerializeClientIp() => ClientIp != null;
        public void ResetClientIp() => ClientIp = null;

        [ProtoMember(9, Name = @"preferredLanguage")]
        public string PreferredLanguage { get; set; }
        public bool ShouldSerializePreferredLanguage() => PreferredLanguage != null;
        public void ResetPreferredLanguage() => PreferredLanguage = null;

        [ProtoMember(10, Name = @"brokerName")]
        public string BrokerName { get; set; }
        public bool ShouldSerializeBrokerName() => BrokerName != null;
        public void ResetBrokerName() => BrokerName = null;

        /// <summary>
        /// The order of calls fixes the order in which properties reach the builder. That order is
        /// alphabetical by name with AccessToken first, not the field-number order 2 to 10.
        /// </summary>
        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            // AccessToken alone is passed to SecureProperty. Every other field, ClientIp included,
            // goes through Property.
            builder
                .SecureProperty(AccessToken, nameof(AccessToken))
                .Property(AppName, nameof(AppName))
                .Property(BrokerName, nameof(BrokerName))
                .Property(ClientAgent, nameof(ClientAgent))
                .Property(ClientIp, nameof(ClientIp))
                .Property(DeviceName, nameof(DeviceName))
                .Property(KeepLoggedIn, nameof(KeepLoggedIn))
                .Property(PreferredLanguage, nameof(PreferredLanguage))
                .Property(Provider, nameof(Provider));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
