/*
 * Mutable profile record that is filled in property by property. Questionnaire answers are held as
 * wrapper interfaces, and personal details are plain strings and dates. Observers of changes
 * listen to Updated. Status is the one read-only member; every other property has a setter.
 */
using Mobile.Domain.Instrumentation;
using Mobile.Domain.ProfileManagement;
using Mobile.Domain.ProfileManagement.Enums;
using Mobile.Domain.ProfileManagement.EnumWrappers;
using Mobile.Domain.Repositories.Countries;
using System;

namespace Mobile.Domain.CId.ProfileManagement
{
    public interface IKycProfile
    {
        Status Status { get; }
        bool SkipDocumentsIsAvailable { get; set; }

        IMarginQuestion MarginQuestion { get; set; }
        IStopOutQuestion StopOutQuestion { get; set; }
        IRiskLosingQuestion RiskLosingQuestion { get; set; }
        IHoldInvestmentQuestion HoldInvestmentQuestion { get; set; }
        /// <summary>
        /// Unlike the nullable members, RegionId always holds a number; an unset long defaults to
        /// 0.
        /// </summary>
        long RegionId { get; set; }
        IAmountOfForexTradesLast12Months AmountOfForexTradesLast12Months { get; set; }
        IAreDerivativeProductsSuitable AreDerivativeProductsSuitable { get; set; }
        IForexExperienceInYears ForexExperienceInYears { get; set; }
        IEmploymentArea EmploymentArea { get; set; }
        IEmploymentStatus EmploymentStatus { get; set; }
        IAnnualIncome AnnualIncome { get; set; }
        /// <summary>
        /// SourceOfIncome is a nullable enum, while the other answers are interface references;
        /// null means no source is stored.
        /// </summary>
        SourceOfIncome? SourceOfIncome { get; set; }
        ITotalEstimatedNetWorth TotalEstimatedNetWorth { get; set; }
        ILevelOfEducation LevelOfEducation { get; set; }
        IFinancialCommitmentsQuestion FinancialCommitmentsQuestion { get; set; }
        ICryptoExperience CryptoExperience { get; set; }
        ICryptoExchangeQuestion CryptoExchangeQuestion { get; set; }
        ICryptoUnitQuestion CryptoUnitQuestion { get; set; }
        IFinancialInstrumentExperience FinancialInstrumentExperience { get; set; }
        ILeverageQuestion LeverageQuestion { get; set; }
        event Action Updated;
        /// <summary>
        /// Three states: true, false, or null when no answer is stored.
        /// </summary>
        bool? IsUsCitizenForTaxPurpose { get; set; }
        IMaritalStatusQuestion MaritalStatusQuestion { get; set; }
        IAmountOfTradesQuestion AmountOfTradesQuestion { get; set; }
        IPeriodOfExecutionQuestion PeriodOfExecutionQuestion { get; set; }
        IRelevantEducationQuestion RelevantEducationQuestion { get; set; }
        IMaximumVolumeQuestion MaximumVolumeQuestion { get; set; }
        ITradingPurposeQuestion TradingPurposeQuestion { get; set; }

        IExpectedDepositQuestion ExpectedDepositQuestion { get; set; }

        string City { get; set; }
        ICountry Country { get; set; }
        /// <summary>
        /// DateOfBirth and SkipKycDocumentsTimestamp are nullable, so readers must handle null
        /// before using either date.
        /// </summary>
        DateTime? DateOfBirth { get; set; }
        string Email { get; set; }
        string FirstName { get; set; }
        string Phone { get; set; }
        string StreetAddress { get; set; }
        string Surname { get; set; }
        bool UserAgreement { get; set; }
        string Zip { get; set; }
        string UsTaxCode { get; set; }
        DateTime? SkipKycDocumentsTimestamp { get; set; }
    }
}
