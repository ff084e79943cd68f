/*
 * Request message carrying nine optional string fields, numbered 2 to 10, after the payload type:
 * app, device and broker names, email, password, original client agent and IP, preferred language
 * and redirect app name. Every string uses null as its unset state, tested by its ShouldSerialize
 * method and restored by its Reset method. Log records all nine, sending Password through
 * SecureProperty instead of Property, and the DebuggerDisplay string lists the fields
 * alphabetically.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    [DebuggerDisplay("AppName:{AppName};BrokerName:{BrokerName};DeviceName:{DeviceName};Email:{Email};OriginalClientAgent:{OriginalClientAgent};OriginalClientIp:{OriginalClientIp};Password:{Password};PreferredLanguage:{PreferredLanguage};RedirectAppName:{RedirectAppName}")]
    public partial class ProtoCHCreatePellaroReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCIDPayloadType.PROTO_CH_CREATE_PELLARO_REQ)]
        public ProtoCIDPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCIDPayloadType.PROTO_CH_CREATE_PELLARO_REQ; set => __pbn__PayloadType = value; }
        /// <summary>
        /// Presence of the tag is tracked separately from its value, so an explicit
        /// PROTO_CH_CREATE_PELLARO_REQ reports true while a fresh instance reports false.
        /// </summary>
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCIDPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"appName")]
        public string AppName { get; set; }
        /// <summary>
        /// An empty string is not null, so it still counts as present and is written; only null
        /// suppresses the field.
        /// </summary>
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

        [ProtoMember(5, Name = @"email")]
        public string Email { get; set; }
        public bool ShouldSerializeEmail() => Email != null;
        public void ResetEmail() => Email = null;

        [ProtoMember(6, Name = @"password")]
        public string Password { get; set; }
        public bool ShouldSerializePassword() => Password != null;
        public void ResetPassword() => Password = null;

        [ProtoMember(7, Name = @"originalClientAgent")]
        public string OriginalClientAgent { get; set; }
        public bool ShouldSerializeOriginalClientAgent() => OriginalClientAgent != null;
        public void ResetOriginalClientAgent() => OriginalClientAgent = null;

        /// <summary>
        /// Both original client fields are free-form strings; no format is checked here.
        /// </summary>
        [ProtoMember(8, Name = @"originalClientIp")]
        public string OriginalClientIp { get; set; }
        public bool ShouldSerializeOriginalClientIp() => OriginalClientIp != null;
        public void ResetOriginalClientIp() => OriginalClientIp = null;

        [ProtoMember(9, Name = @"preferredLanguage")]
        public string PreferredLanguage { get; set; }
        public bool ShouldSerializePreferredLanguage() => PreferredLanguage != null;
        public void ResetPreferredLanguage() => PreferredLanguage = null;

        [ProtoMember(10, Name = @"redirectAppName")]
        public string RedirectAppName { get; set; }
        public bool ShouldSerializeRedirectAppName() => RedirectAppName != null;
        public void ResetRedirectAppName() => RedirectAppName = null;

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            // Calls run in alphabetical order of property name rather than field number; Password
            // is the one value routed through SecureProperty.
            builder
                .Property(AppName, nameof(AppName))
                .Property(BrokerName, nameof(BrokerName))
                .Property(DeviceName, nameof(DeviceName))
                .Property(Email, nameof(Email))
                .Property(OriginalClientAgent, nameof(OriginalClientAgent))
                .Property(OriginalClientIp, nameof(OriginalClientIp))
                .SecureProperty(Password, nameof(Password))
                .Property(PreferredLanguage, nameof(PreferredLanguage))
                .Property(RedirectAppName, nameof(RedirectAppName));
        }
        /// <summary>
        /// Exposes PROTO_CH_CREATE_PELLARO_REQ, or whatever value was assigned, as a uint for
        /// IHasPayloadType callers.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
