using Mobile.Domain.ProfileManagement.EnumWrappers;

namespace Mobile.Domain.ProfileManagement.Enums
{
    /// <summary>
    /// Values start at 1 and no member holds 0, so default(SourceOfIncome) matches no named option.
    /// </summary>
    public enum SourceOfIncome
    {
        /// <summary>
        ///Partner/Parent/Family
        /// </summary>
        PartnerParentFamily = 1,

        /// <summary>
        ///Benefits / borrowing
        /// </summary>
        BenefitsBorrowing = 2,

        /// <summary>
        ///Private Pension
        /// </summary>
        PrivatePension = 3,

        /// <summary>
        ///State Pension
        /// </summary>
        StatePension = 4,

        /// <summary>
        ///Other
        /// </summary>
        Other = 5,
        
        /// <summary>
        ///Savings/investments
        /// </summary>
        SavingsInvestments = 6,
        
        /// <summary>
        ///Employment
        /// </summary>
        Employment = 7,
        
        /// <summary>
        ///Inheritance
        /// </summary>
        Inheritance = 8
    }
}
