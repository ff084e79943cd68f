/*
 * Maps a RiskLosing answer (None, SomeOfIt, MostOfIt or AllOfIt) to its MobileStrings label, and
 * throws for any other value.
 */
using System;
using Mobile.Domain.ProfileManagement.Enums;
using Mobile.LocalizedStrings;

namespace Mobile.Domain.ProfileManagement.EnumExtensions
{
    public static class RiskLosingExtensions
    {
        public static string ToText(this RiskLosing riskLosing)
        {
            switch (riskLosing)
            {
                case RiskLosing.AllOfIt:
                    return MobileStrings.ProfileManagement_AllOfIt;
                case RiskLosing.MostOfIt:
                    return MobileStrings.ProfileManagement_MostOfIt;
                case RiskLosing.None:
                    return MobileStrings.ProfileManagement_None;
                case RiskLosing.SomeOfIt:
                    return MobileStrings.ProfileManagement_SomeOfIt;
                // Catches values outside the four members, such as integers cast to the enum, and
                // reports the value.
                default:
                    throw new ArgumentOutOfRangeException(nameof(riskLosing), riskLosing, null);
            }
        }
    }
}
