/*
 * Declares the CId user profile. It is read through get-only properties and changed in place by
 * Update with a newer CIdUserProfile, so holders can keep one instance across updates.
 */
using Mobile.Domain.CId.Account.InAppRules;
using System;

namespace Mobile.Domain.CId.Account
{
    public interface ICIdUserProfile
    {
        void Update(CIdUserProfile newProfile);
        bool SaveAuthToken { get; }
        PellaRoStatus PellaRoStatus { get; }
        CIdUserProfileRibbonRule CIdUserProfileRibbonRule { get; }
        long UserId { get; }
        string Email { get; }
        string Nickname { get; }
        string AuthToken { get; }
        bool IsEmailConfirmed { get; }
        DateTime RegistrationDateInUtc { get; }
        string PreferredLanguage { get; }
        TimeSpan? TimezoneShift { get; }
    }
}
