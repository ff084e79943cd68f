/*
 * Financial experience kinds with explicit values 1, 2, 3 and 5; no member has 0 or 4.
 */
using Mobile.Domain.ProfileManagement.EnumWrappers;

namespace Mobile.Domain.ProfileManagement.Enums
{
    public enum FinancialExperienceDetails
    {
        WorkedInAFinancialInstitution = 1,

        RelevantQualification = 2,

        Both = 3,

        Other = 5
    }
}
