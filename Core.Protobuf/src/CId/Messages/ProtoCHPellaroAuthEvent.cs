/*
 * Carries an authentication event: the user's ProtoCHPellaroProfile, whether to keep the session
 * logged in, optional tokens, the auth method, a client agent and a first-authentication flag.
 * Reference fields are written only when non-null. AuthMethod and IsFirstAuthentication use
 * nullable backing fields, so each can be told apart from its default both on the wire and in Log,
 * which receives their ShouldSerialize results. Both tokens are logged through SecureProperty
 * rather than Property.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    [DebuggerDisplay("KeepLoggedIn:{KeepLoggedIn};Profile:{Profile}")]
    public partial class ProtoCHPellaroAuthEvent : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCIDPayloadType.PROTO_CH_PELLARO_AUTH_EVENT)]
        public ProtoCIDPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCIDPayloadType.PROTO_CH_PELLARO_AUTH_EVENT; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCIDPayloadType? __pbn__PayloadType;

        /// <summary>
        /// A null Profile is left off the wire; ResetProfile returns it to that state.
        /// </summary>
        [ProtoMember(2, Name = @"profile")]
        public ProtoCHPellaroProfile Profile { get; set; }
        public bool ShouldSerializeProfile() => Profile != null;
        public void ResetProfile() => Profile = null;

        /// <summary>
        /// Required, so false is still written.
        /// </summary>
        [ProtoMember(3, Name = @"keepLoggedIn", IsRequired = true)]
        public bool KeepLoggedIn { get; set; }

        /// <summary>
        /// An empty string is still serialized; only null suppresses field 4.
        /// </summary>
        [ProtoMember(4, Name = @"oneTimeAuthToken")]
        public string OneTimeAuthToken { get; set; }
        public bool ShouldSerializeOneTimeAuthToken() => OneTimeAuthToken != null;
        public void ResetOneTimeAuthToken() => OneTimeAuthToken = null;

        /// <summary>
        /// When unset, this reads as Email, but ShouldSerializeAuthMethod stays false, so nothing
        /// is sent until a value is assigned, Email included.
        /// </summary>
        [ProtoMember(5, Name = @"authMethod")]
        public ProtoCHPellaroAuthMethod AuthMethod { get => __pbn__AuthMethod ?? ProtoCHPellaroAuthMethod.Email; set => __pbn__AuthMethod = value; }
        public bool ShouldSerializeAuthMethod() => __pbn__AuthMethod != null;
        public void ResetAuthMethod() => __pbn__AuthMethod = null;
        /// <summary>
        /// Null means never assigned; this, not the enum value, controls writing and the presence
        /// flag passed to Log.
        /// </summary>
        private ProtoCHPellaroAuthMethod? __pbn__AuthMethod;

        [ProtoMember(6, Name = @"clientAgent")]
        public string ClientAgent { get; set; }
        public bool ShouldSerializeClientAgent() => ClientAgent != null;
        public void ResetClientAgent() => ClientAgent = null;

        [ProtoMember(7, Name = @"isFirstAuthentication")]
        public bool IsFirstAuthentication { get => __pbn__IsFirstAuthentication.GetValueOrDefault(); set => __pbn__IsFirstAuthentication = value; }
        public bool ShouldSerializeIsFirstAuthentication() => __pbn__IsFirstAuthentication != null;
        public void ResetIsFirstAuthentication() => __pbn__IsFirstAuthentication = null;
        private bool? __pbn__IsFirstAuthentication;

        [ProtoMember(8, Name = @"inAppToken")]
        public string InAppToken { get; set; }
        public bool ShouldSerializeInAppToken() => InAppToken != null;
        public void ResetInAppToken() => InAppToken = null;

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            // KeepLoggedIn is logged first. Only AuthMethod and IsFirstAuthentication pass a
            // presence flag; the reference fields are passed as they are, null included.
            builder
                .Property(KeepLoggedIn, nameof(KeepLoggedIn))
                .Property(Profile, nameof(Profile))
                .SecureProperty(OneTimeAuthToken, nameof(OneTimeAuthToken))
                .Property(AuthMethod, ShouldSerializeAuthMethod(), nameof(AuthMethod))
                .Property(ClientAgent, nameof(ClientAgent))
                .Property(IsFirstAuthentication, ShouldSerializeIsFirstAuthentication(), nameof(IsFirstAuthentication))
                .SecureProperty(InAppToken, nameof(InAppToken));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
