/*
 * Describes a request carrying an optional preferred language string and a required timezone
 * shift. The payload type defaults to the _REQ constant and is written only when assigned
 * explicitly.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    [DebuggerDisplay("PreferredLanguage:{PreferredLanguage};TimezoneShift:{TimezoneShift}")]
    public partial class ProtoCIDChangePellaroProfileReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        /// <summary>
        /// Stores unrecognised fields so they round-trip unchanged.
        /// </summary>
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCIDPayloadType.PROTO_CID_CHANGE_PELLARO_PROFILE_REQ)]
        public ProtoCIDPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCIDPayloadType.PROTO_CID_CHANGE_PELLARO_PROFILE_REQ; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCIDPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"preferredLanguage")]
        public string PreferredLanguage { get; set; }
        /// <summary>
        /// A null language is omitted, while an empty string is still written.
        /// </summary>
        public bool ShouldSerializePreferredLanguage() => PreferredLanguage != null;
        public void ResetPreferredLanguage() => PreferredLanguage = null;

        /// <summary>
        /// This long is required and has no ShouldSerialize pair, so it is written even at its
        /// default of 0. A receiver therefore cannot tell an unset shift from a shift of zero.
        /// </summary>
        [ProtoMember(3, Name = @"timezoneShift", IsRequired = true)]
        public long TimezoneShift { get; set; }

        /// <summary>
        /// Logs both fields with Property; neither goes through SecureProperty.
        /// </summary>
        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(PreferredLanguage, nameof(PreferredLanguage))
                .Property(TimezoneShift, nameof(TimezoneShift));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
