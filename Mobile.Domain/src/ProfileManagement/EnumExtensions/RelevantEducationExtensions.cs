/*
 * Maps RelevantEducation answers to MobileStrings labels and throws for any value not listed.
 */
using System;
using Mobile.Domain.ProfileManagement.Enums;
using Mobile.LocalizedStrings;

namespace Mobile.Domain.ProfileManagement.EnumExtensions
{
    public static class RelevantEducationExtensions
    {
        /// <summary>
        /// The parameter is named periodOfExecution but holds a RelevantEducation. Because nameof
        /// passes that name to the exception, its ParamName reads periodOfExecution.
        /// </summary>
        public static string ToText(this RelevantEducation periodOfExecution)
        {
            switch (periodOfExecution)
            {
                // No maps to the NoIDont key. The three yes members map to longer keys that spell
                // out the route to the qualification.
                case RelevantEducation.No:
                    return MobileStrings.ProfileManagement_NoIDont;
                case RelevantEducation.YesAsPerBothOptionsAbove:
                    return MobileStrings.ProfileManagement_YesAsPerBothOptionsAbove;
                case RelevantEducation.YesFromRelevantRole:
                    return MobileStrings.ProfileManagement_YesFromRelevantRoleInTheFinancialServicesIndustry;
                case RelevantEducation.YesIHaveRelevantProfessionalQualification:
                    return MobileStrings.ProfileManagement_YesIHaveRelevantProfessionalQualificationOrEducation;
                default:
                    throw new ArgumentOutOfRangeException(nameof(periodOfExecution), periodOfExecution, null);
            }
        }
    }
}
