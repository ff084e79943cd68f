using Mobile.Domain.ProfileManagement.EnumWrappers;

namespace Mobile.Domain.ProfileManagement.Enums
{
    /// <summary>
    /// Trading experience level
    /// </summary>
    public enum ForexExperienceInYears
    {
        /// <summary>
        /// I do not have a x year old trading account
        /// </summary>
        Low = 1,

        /// <summary>
        /// My trading account is 2 to 5 years old 
        /// </summary>
        Normal = 2,

        /// <summary>
        /// My trading account is 5 to 10 years old
        /// </summary>
        High = 3,

        /// <summary>
        /// My trading account is 10 to 20 years old
        /// </summary>
        VeryHigh = 4
    }
}
