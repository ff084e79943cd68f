/*
 * Holds a user profile as a flat, mutable object. CIdUserProfileMementoMap maps it field by field,
 * and CIdUserProfileMementoTranslator converts it to and from ICIdUserProfile.
 */
using System;
using Mobile.Domain.CId.Account;
using Mobile.Domain.CId.Account.InAppRules;

namespace Mobile.Infrastructure.Server.Connection.CId.Authentication
{
    public class CIdUserProfileMemento
    {
        public bool SaveAuthToken { get; set; }
        public PellaRoStatus PellaRoStatus { get; set; }
        public CIdUserProfileRibbonRuleMemento CIdUserProfileRibbonRule { get; set; }
        public long UserId { get; set; }
        public string Email { get; set; }
        public string Nickname { get; set; }
        public string AuthToken { get; set; }
        public bool IsEmailConfirmed { get; set; }
        public DateTime RegistrationDateInUtc { get; set; }
        public string PreferredLanguage { get; set; }
        /// <summary>
        /// The translator keeps a null value null in both directions, while a null Email, Nickname
        /// or AuthToken becomes empty on read.
        /// </summary>
        public TimeSpan? TimezoneShift { get; set; }
    }
}
