/*
 * Maps EmploymentStatus values to MobileStrings labels and throws for any value the switch does
 * not list.
 */
using System;
using Mobile.Domain.ProfileManagement.Enums;
using Mobile.LocalizedStrings;

namespace Mobile.Domain.ProfileManagement.EnumExtensions
{
    public static class EmploymentStatusExtensions
    {
        public static string ToText(this EmploymentStatus employmentStatus)
        {
            switch (employmentStatus)
            {
                case EmploymentStatus.Employed:
                    return MobileStrings.ProfileManagement_Employed;
                case EmploymentStatus.SelfEmployed:
                    return MobileStrings.ProfileManagement_SelfEmployed;
                case EmploymentStatus.Retired:
                    return MobileStrings.ProfileManagement_Retired;
                case EmploymentStatus.Unemployed:
                    return MobileStrings.ProfileManagement_Unemployed;
                // Student is the only status that returns an empty string instead of a resource.
                // It yields no label but does not throw.
                case EmploymentStatus.Student:
                    return "";
                // Out-of-range values, such as an integer cast to the enum, end here with the
                // parameter name and the value attached.
                default:
                    throw new ArgumentOutOfRangeException(nameof(employmentStatus), employmentStatus, null);
            }
        }
    }
}
