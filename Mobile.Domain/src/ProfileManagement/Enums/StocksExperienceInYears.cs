/*
 * Stock trading experience levels numbered 0 to 2.
 */
using Mobile.Domain.ProfileManagement.EnumWrappers;

namespace Mobile.Domain.ProfileManagement.Enums
{
    public enum StocksExperienceInYears
    {
        Low,

        Normal,

        High
    }
}
