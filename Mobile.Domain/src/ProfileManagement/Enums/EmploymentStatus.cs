/*
 * Employment statuses numbered 0 to 4, Student being 4.
 */
using Mobile.Domain.ProfileManagement.EnumWrappers;

namespace Mobile.Domain.ProfileManagement.Enums
{
    public enum EmploymentStatus
    {
        Employed,

        SelfEmployed,

        Retired,

        Unemployed,

        Student
    }
}
