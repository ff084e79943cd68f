/*
 * Maps MaritalStatus to MobileStrings labels. Each of the four named statuses has its own
 * resource, and any other value throws.
 */
using System;
using Mobile.Domain.ProfileManagement.Enums;
using Mobile.LocalizedStrings;

namespace Mobile.Domain.ProfileManagement.EnumExtensions
{
    public static class MaritalStatusExtensions
    {
        public static string ToText(this MaritalStatus maritalStatus)
        {
            switch (maritalStatus)
            {
                case MaritalStatus.Married:
                    return MobileStrings.ProfileManagement_Married;
                case MaritalStatus.MarriedWithKids:
                    return MobileStrings.ProfileManagement_MarriedWithKids;
                case MaritalStatus.Single:
                    return MobileStrings.ProfileManagement_Single;
                case MaritalStatus.SingleParent:
                    return MobileStrings.ProfileManagement_SingleParent;
                // Raised for an integer cast to the enum that matches none of the four members,
                // carrying the parameter name and the value.
                default:
                    throw new ArgumentOutOfRangeException(nameof(maritalStatus), maritalStatus, null);
            }
        }
    }
}
