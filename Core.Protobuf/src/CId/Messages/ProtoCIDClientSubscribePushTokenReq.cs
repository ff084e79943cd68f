/*
 * Describes a request that registers a push registration token, together with the operating
 * system, localization, timezone shift and application id. The three optional strings are written
 * only when non-null. System and TimezoneShift are required and always written. The payload type
 * falls back to the _REQ constant when unset.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    [DebuggerDisplay("ApplicationId:{ApplicationId};Localization:{Localization};RegistrationToken:{RegistrationToken};System:{System};TimezoneShift:{TimezoneShift}")]
    public partial class ProtoCIDClientSubscribePushTokenReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        /// <summary>
        /// Holds undeclared fields so that re-serialization keeps them.
        /// </summary>
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCIDPayloadType.PROTO_CID_CLIENT_SUBSCRIBE_PUSH_TOKEN_REQ)]
        public ProtoCIDPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCIDPayloadType.PROTO_CID_CLIENT_SUBSCRIBE_PUSH_TOKEN_REQ; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCIDPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"registrationToken")]
        public string RegistrationToken { get; set; }
        /// <summary>
        /// A null token is left off the wire, but an empty one is sent.
        /// </summary>
        public bool ShouldSerializeRegistrationToken() => RegistrationToken != null;
        public void ResetRegistrationToken() => RegistrationToken = null;

        [ProtoMember(3, Name = @"system", IsRequired = true)]
        public ProtoCIDOperationSystem System { get; set; } = ProtoCIDOperationSystem.CidOperationSystemIos;

        [ProtoMember(4, Name = @"localization")]
        public string Localization { get; set; }
        public bool ShouldSerializeLocalization() => Localization != null;
        public void ResetLocalization() => Localization = null;

        /// <summary>
        /// This long is required, so it is written even when 0; to the receiver, zero and unset
        /// look the same.
        /// </summary>
        [ProtoMember(5, Name = @"timezoneShift", IsRequired = true)]
        public long TimezoneShift { get; set; }

        [ProtoMember(6, Name = @"applicationId")]
        public string ApplicationId { get; set; }
        public bool ShouldSerializeApplicationId() => ApplicationId != null;
        public void ResetApplicationId() => ApplicationId = null;

        /// <summary>
        /// Logs alphabetically. Only RegistrationToken goes through SecureProperty; System and the
        /// other fields are logged plainly.
        /// </summary>
        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(ApplicationId, nameof(ApplicationId))
                .Property(Localization, nameof(Localization))
                .SecureProperty(RegistrationToken, nameof(RegistrationToken))
                .Property(System, nameof(System))
                .Property(TimezoneShift, nameof(TimezoneShift));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
