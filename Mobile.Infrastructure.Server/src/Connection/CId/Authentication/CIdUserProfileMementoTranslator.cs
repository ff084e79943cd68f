/*
 * Converts a user profile between its stored memento form and the domain ICIdUserProfile, in both
 * directions, and is registered through Export as ICIdUserProfileMementoTranslator. Reading copies
 * each scalar, replaces a null Email, Nickname or AuthToken with an empty string, and rebuilds the
 * ribbon rule and its action as new objects. Writing does the reverse with plain copies. Both
 * directions keep a null ribbon rule or a null action null instead of creating empty ones.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.CId.Account;
using Mobile.Domain.CId.Account.InAppRules;

namespace Mobile.Infrastructure.Server.Connection.CId.Authentication
{
    [Export(typeof (ICIdUserProfileMementoTranslator))]
    public class CIdUserProfileMementoTranslator : ICIdUserProfileMementoTranslator
    {
        public ICIdUserProfile Translate(CIdUserProfileMemento memento)
        {
            var userId = memento.UserId;

            // Only Email, Nickname and AuthToken are null-coalesced; PreferredLanguage and
            // TimezoneShift pass through as null.
            var email = memento.Email ?? string.Empty;

            var nickname = memento.Nickname ?? string.Empty;

            var authToken = memento.AuthToken ?? string.Empty;

            var isEmailConfirmed = memento.IsEmailConfirmed;

            var registrationDateInUtc = memento.RegistrationDateInUtc;

            var preferredLanguage = memento.PreferredLanguage;

            var timezoneShift = memento.TimezoneShift;

            var saveAuthToken = memento.SaveAuthToken;

            var pellaRoStatus = memento.PellaRoStatus;

            // The nested rule is copied field by field into new domain objects, so the profile
            // shares no instances with the memento; a rule without an action yields Action null.
            var cIdUserProfileInAppRule = memento.CIdUserProfileRibbonRule == null ? null : new CIdUserProfileRibbonRule
            {
                Enabled = memento.CIdUserProfileRibbonRule.Enabled,
                Closable = memento.CIdUserProfileRibbonRule.Closable,
                Title = memento.CIdUserProfileRibbonRule.Title,
                Color = memento.CIdUserProfileRibbonRule.Color,
                Action = memento.CIdUserProfileRibbonRule.Action == null
                    ? null
                    : new CIdUserProfileRibbonRuleAction
                    {
                        UrlInApp = memento.CIdUserProfileRibbonRule.Action.UrlInApp,
                        UrlExternal = memento.CIdUserProfileRibbonRule.Action.UrlExternal
                    }
            };

            // The CIdUserProfile constructor is positional, so the argument order must match it;
            // swapping two string arguments such as email and nickname would still compile.
            return new CIdUserProfile(userId, email, nickname, authToken, isEmailConfirmed, registrationDateInUtc,
                preferredLanguage, timezoneShift, saveAuthToken, pellaRoStatus, cIdUserProfileInAppRule);
        }

        /// <summary>
        /// Copies values back unchanged, so a memento read with a null Email and written again
        /// stores an empty string, not null.
        /// </summary>
        public CIdUserProfileMemento Translate(ICIdUserProfile memento)
        {
            return new CIdUserProfileMemento
            {
                UserId = memento.UserId,
                Email = memento.Email,
                Nickname = memento.Nickname,
                AuthToken = memento.AuthToken,
                IsEmailConfirmed = memento.IsEmailConfirmed,
                RegistrationDateInUtc = memento.RegistrationDateInUtc,
                PreferredLanguage = memento.PreferredLanguage,
                TimezoneShift = memento.TimezoneShift,
                SaveAuthToken = memento.SaveAuthToken,
                PellaRoStatus = memento.PellaRoStatus,
                CIdUserProfileRibbonRule = memento.CIdUserProfileRibbonRule == null ? null : new CIdUserProfileRibbonRuleMemento
                {
                    Action = memento.CIdUserProfileRibbonRule.Action == null ? null: new CIdUserProfileRibbonRuleActionMemento
                    {
                        UrlInApp = memento.CIdUserProfileRibbonRule.Action.UrlInApp,
                        UrlExternal = memento.CIdUserProfileRibbonRule.Action.UrlExternal
                    },
                    Color = memento.CIdUserProfileRibbonRule.Color,
                    Closable = memento.CIdUserProfileRibbonRule.Closable,
                    Enabled = memento.CIdUserProfileRibbonRule.Enabled,
                    Title = memento.CIdUserProfileRibbonRule.Title
                },
            };
        }
    }
}
