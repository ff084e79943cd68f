/*
 * Holds a user's profile data and an optional ribbon rule; UserId is fixed and every other field
 * can be replaced through Update. Both public constructors chain to a private one that sets the
 * shared fields. One takes the parsed rules root and keeps its ribbon only when enabled is true
 * and the title is not blank. The other stores a given ribbon rule as it is. Update copies every
 * field except UserId from another profile without comparing ids, and raises no event.
 */
using Mobile.Domain.CId.Account.InAppRules;
using System;

namespace Mobile.Domain.CId.Account
{
    public class CIdUserProfile : ICIdUserProfile
    {
        public CIdUserProfile(
            long userId,
            string email,
            string nickname,
            string authToken,
            bool isEmailConfirmed,
            DateTime registrationDateInUtc,
            string preferredLanguage,
            TimeSpan? timezoneShift,
            CIdUserProfileRulesRoot rulesRoot,
            bool saveAuthToken,
            PellaRoStatus pellaRoStatus)
            : this(userId,
                   email,
                   nickname,
                   authToken,
                   isEmailConfirmed,
                   registrationDateInUtc,
                   preferredLanguage,
                   timezoneShift,
                   saveAuthToken,
                   pellaRoStatus)
        {
            // A missing root, rules, ribbon or enabled value stops the chain here and leaves the
            // ribbon rule null.
            if (rulesRoot?.Rules?.RibbonRule?.Enabled != null)
            {
                // For example, Enabled true with Title "  " leaves the rule null, and Enabled
                // false leaves it null whatever the title.
                if (rulesRoot.Rules.RibbonRule.Enabled.Value && !string.IsNullOrWhiteSpace(rulesRoot.Rules.RibbonRule.Title))
                {
                    // The rule object held by the rules root is stored itself, not a copy, so
                    // later changes to that record's settable properties show through this
                    // profile.
                    CIdUserProfileRibbonRule = rulesRoot.Rules?.RibbonRule;
                }
            }
        }

        /// <summary>
        /// Unlike the rules-root constructor, this one applies no enabled or title filter, so a
        /// disabled rule, an untitled rule or null is stored as given.
        /// </summary>
        public CIdUserProfile(
            long userId,
            string email,
            string nickname,
            string authToken,
            bool isEmailConfirmed,
            DateTime registrationDateInUtc,
            string preferredLanguage,
            TimeSpan? timezoneShift,
            bool saveAuthToken,
            PellaRoStatus pellaRoStatus,
            CIdUserProfileRibbonRule ribbonRule) : this(userId,
                   email,
                   nickname,
                   authToken,
                   isEmailConfirmed,
                   registrationDateInUtc,
                   preferredLanguage,
                   timezoneShift,
                   saveAuthToken,
                   pellaRoStatus)
        {
            CIdUserProfileRibbonRule = ribbonRule;
        }

        /// <summary>
        /// Sets the fields shared by both public constructors; the ribbon rule stays null until the
        /// calling constructor assigns it.
        /// </summary>
        private CIdUserProfile(
            long userId,
            string email,
            string nickname,
            string authToken,
            bool isEmailConfirmed,
            DateTime registrationDateInUtc,
            string preferredLanguage,
            TimeSpan? timezoneShift,
            bool saveAuthToken,
            PellaRoStatus pellaRoStatus)
        {
            UserId = userId;
            Email = email;
            Nickname = nickname;
            AuthToken = authToken;
            IsEmailConfirmed = isEmailConfirmed;
            RegistrationDateInUtc = registrationDateInUtc;
            PreferredLanguage = preferredLanguage;
            TimezoneShift = timezoneShift;
            SaveAuthToken = saveAuthToken;
            PellaRoStatus = pellaRoStatus;
        }

        public bool SaveAuthToken { get; private set; }
        public PellaRoStatus PellaRoStatus { get; private set; }
        public CIdUserProfileRibbonRule CIdUserProfileRibbonRule { get; private set; }

        public long UserId { get; }
        public string Email { get; private set; }
        public string Nickname { get; private set; }
        public string AuthToken { get; private set; }
        public bool IsEmailConfirmed { get; private set; }
        public DateTime RegistrationDateInUtc { get; private set; }
        public string PreferredLanguage { get; private set; }
        public TimeSpan? TimezoneShift { get; private set; }

        /// <summary>
        /// No check ties newProfile to this UserId. The ribbon rule is replaced even when the new
        /// profile's rule is null.
        /// </summary>
        public void Update(CIdUserProfile newProfile)
        {
            Email = newProfile.Email;
            Nickname = newProfile.Nickname;
            AuthToken = newProfile.AuthToken;
            IsEmailConfirmed = newProfile.IsEmailConfirmed;
            RegistrationDateInUtc = newProfile.RegistrationDateInUtc;
            PreferredLanguage = newProfile.PreferredLanguage;
            TimezoneShift = newProfile.TimezoneShift;
            CIdUserProfileRibbonRule = newProfile.CIdUserProfileRibbonRule;
            SaveAuthToken = newProfile.SaveAuthToken;
            PellaRoStatus = newProfile.PellaRoStatus;
        }
    }
}
