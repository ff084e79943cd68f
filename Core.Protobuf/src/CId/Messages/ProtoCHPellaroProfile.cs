/*
 * Holds a user profile: status, user id, creation time, optional contact and language details, an
 * auth token and a timezone shift. Required fields are always written. Optional strings are
 * written only when non-null, and TimezoneShift uses a nullable backing field so an unset value is
 * omitted. Log sends AuthToken through SecureProperty and the creation time through
 * TimestampProperty.
 */
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    [DebuggerDisplay("AuthToken:{AuthToken};Email:{Email};InAppRules:{InAppRules};Nickname:{Nickname};PellaroStatus:{PellaroStatus};PreferredLanguage:{PreferredLanguage};SaveAuthToken:{SaveAuthToken};TimezoneShift:{TimezoneShift};UserId:{UserId};UtcCreateTimestamp:{UtcCreateTimestamp}")]
    public partial class ProtoCHPellaroProfile : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Initialized to the only member of ProtoCHPellaroStatus, so a new profile starts at a
        /// declared value rather than zero; because it is required, it is always written.
        /// </summary>
        [ProtoMember(1, Name = @"pellaroStatus", IsRequired = true)]
        public ProtoCHPellaroStatus PellaroStatus { get; set; } = ProtoCHPellaroStatus.PellaroStatusIncompleteSetupGatedAccessUserCreated;

        [ProtoMember(2, Name = @"inAppRules")]
        public string InAppRules { get; set; }
        public bool ShouldSerializeInAppRules() => InAppRules != null;
        public void ResetInAppRules() => InAppRules = null;

        /// <summary>
        /// Required; a profile whose id was never set still writes zero.
        /// </summary>
        [ProtoMember(3, Name = @"userId", IsRequired = true)]
        public long UserId { get; set; }

        [ProtoMember(4, Name = @"email")]
        public string Email { get; set; }
        public bool ShouldSerializeEmail() => Email != null;
        public void ResetEmail() => Email = null;

        [ProtoMember(5, Name = @"nickname")]
        public string Nickname { get; set; }
        public bool ShouldSerializeNickname() => Nickname != null;
        public void ResetNickname() => Nickname = null;

        /// <summary>
        /// ResetAuthToken nulls the token, which removes field 6 from the next write.
        /// </summary>
        [ProtoMember(6, Name = @"authToken")]
        public string AuthToken { get; set; }
        public bool ShouldSerializeAuthToken() => AuthToken != null;
        public void ResetAuthToken() => AuthToken = null;

        /// <summary>
        /// Raw long, logged as a timestamp.
        /// </summary>
        [ProtoMember(7, Name = @"utcCreateTimestamp", IsRequired = true)]
        public long UtcCreateTimestamp { get; set; }

        [ProtoMember(8, Name = @"preferredLanguage")]
        public string PreferredLanguage { get; set; }
        public bool ShouldSerializePreferredLanguage() => PreferredLanguage != null;
        public void ResetPreferredLanguage() => PreferredLanguage = null;

        /// <summary>
        /// An unset shift reads as 0 yet is not written, while a shift explicitly set to 0 is
        /// written, because ShouldSerializeTimezoneShift checks the backing field, not the value.
        /// </summary>
        [ProtoMember(9, Name = @"timezoneShift")]
        public long TimezoneShift { get => __pbn__TimezoneShift.GetValueOrDefault(); set => __pbn__TimezoneShift = value; }
        public bool ShouldSerializeTimezoneShift() => __pbn__TimezoneShift != null;
        public void ResetTimezoneShift() => __pbn__TimezoneShift = null;
        private long? __pbn__TimezoneShift;

        /// <summary>
        /// Required, so false is still written.
        /// </summary>
        [ProtoMember(10, Name = @"saveAuthToken", IsRequired = true)]
        public bool SaveAuthToken { get; set; }

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            // TimezoneShift is the only entry that also passes its ShouldSerialize result.
            builder
                .SecureProperty(AuthToken, nameof(AuthToken))
                .Property(Email, nameof(Email))
                .Property(InAppRules, nameof(InAppRules))
                .Property(Nickname, nameof(Nickname))
                .Property(PellaroStatus, nameof(PellaroStatus))
                .Property(PreferredLanguage, nameof(PreferredLanguage))
                .Property(SaveAuthToken, nameof(SaveAuthToken))
                .Property(TimezoneShift, ShouldSerializeTimezoneShift(), nameof(TimezoneShift))
                .Property(UserId, nameof(UserId))
                .TimestampProperty(UtcCreateTimestamp, nameof(UtcCreateTimestamp));
        }
    }
}
