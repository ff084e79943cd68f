using Mobile.Domain.ProfileManagement.EnumWrappers;

namespace Mobile.Domain.ProfileManagement.Enums
{
    /// <summary>
    /// Implicit values start at 0, unlike ForexExperienceInYears, which starts at 1, although the
    /// member summaries mirror that enum's.
    /// </summary>
    public enum CryptoExperience
    {
        /// <summary>
        /// I do not have a x year old trading account
        /// </summary>
        Value1,

        /// <summary>
        /// My trading account is 2 to 5 years old 
        /// </summary>
        Value2,

        /// <summary>
        /// My trading account is 5 to 10 years old
        /// </summary>
        Value3,

        /// <summary>
        /// My trading account is 10 to 20 years old
        /// </summary>
        Value4,

        /// <summary>
        /// My trading account is older than 20 years.
        /// </summary>
        Value5
    }
}
