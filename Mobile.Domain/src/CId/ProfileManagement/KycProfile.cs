/*
 * Mutable holder for a user's KYC profile: a status, document-skip data, the suitability
 * questionnaire answers, and personal and address details. Each property is a plain auto-property
 * with no validation or change notification of its own. UpdateFrom copies every field from another
 * profile and then raises Updated once, so listeners see one event per refresh rather than one per
 * field.
 */
using Mobile.Domain.Instrumentation;
using Mobile.Domain.ProfileManagement;
using Mobile.Domain.ProfileManagement.Enums;
using Mobile.Domain.ProfileManagement.EnumWrappers;
using Mobile.Domain.Repositories.Countries;
using System;

namespace Mobile.Domain.CId.ProfileManagement
{
    public class KycProfile : IKycProfile
    {
        public Status Status { get; set; }

        public bool SkipDocumentsIsAvailable { get; set; }

        /// <summary>
        /// Questionnaire answers are held through interfaces; this class never reads them, it only
        /// stores and copies them.
        /// </summary>
        public IMarginQuestion MarginQuestion { get; set; }

        public IStopOutQuestion StopOutQuestion { get; set; }

        public IRiskLosingQuestion RiskLosingQuestion { get; set; }

        public IHoldInvestmentQuestion HoldInvestmentQuestion { get; set; }

        public long RegionId { get; set; }

        public IAmountOfForexTradesLast12Months AmountOfForexTradesLast12Months { get; set; }

        public IAreDerivativeProductsSuitable AreDerivativeProductsSuitable { get; set; }

        public IForexExperienceInYears ForexExperienceInYears { get; set; }

        public IEmploymentArea EmploymentArea { get; set; }

        public IEmploymentStatus EmploymentStatus { get; set; }

        public IAnnualIncome AnnualIncome { get; set; }

        public SourceOfIncome? SourceOfIncome { get; set; }

        public ITotalEstimatedNetWorth TotalEstimatedNetWorth { get; set; }

        public ILevelOfEducation LevelOfEducation { get; set; }

        public IFinancialCommitmentsQuestion FinancialCommitmentsQuestion { get; set; }

        public ICryptoExperience CryptoExperience { get; set; }

        public ICryptoExchangeQuestion CryptoExchangeQuestion { get; set; }

        public ICryptoUnitQuestion CryptoUnitQuestion { get; set; }

        public IFinancialInstrumentExperience FinancialInstrumentExperience { get; set; }

        public ILeverageQuestion LeverageQuestion { get; set; }

        /// <summary>
        /// Three states: true, false, or null when the value is absent.
        /// </summary>
        public bool? IsUsCitizenForTaxPurpose { get; set; }

        public IMaritalStatusQuestion MaritalStatusQuestion { get; set; }

        public IAmountOfTradesQuestion AmountOfTradesQuestion { get; set; }

        public IPeriodOfExecutionQuestion PeriodOfExecutionQuestion { get; set; }

        public IRelevantEducationQuestion RelevantEducationQuestion { get; set; }

        public IMaximumVolumeQuestion MaximumVolumeQuestion { get; set; }

        public ITradingPurposeQuestion TradingPurposeQuestion { get; set; }

        public IExpectedDepositQuestion ExpectedDepositQuestion { get; set; }

        /// <summary>
        /// The personal details below are plain strings with no format checks; null or empty values
        /// are stored as given.
        /// </summary>
        public string City { get; set; }

        public ICountry Country { get; set; }

        /// <summary>
        /// Nullable, so a profile without a birth date is representable; UpdateFrom copies null as
        /// well.
        /// </summary>
        public DateTime? DateOfBirth { get; set; }

        public string Email { get; set; }

        public string FirstName { get; set; }

        public string Phone { get; set; }

        public string StreetAddress { get; set; }

        public string Surname { get; set; }

        public bool UserAgreement { get; set; }

        public string Zip { get; set; }

        public string UsTaxCode { get; set; }

        /// <summary>
        /// Nullable; null is copied over by UpdateFrom like any other value.
        /// </summary>
        public DateTime? SkipKycDocumentsTimestamp { get; set; }

        /// <summary>
        /// Raised only by UpdateFrom; assigning a property directly never raises it.
        /// </summary>
        public event Action Updated;

        /// <summary>
        /// Overwrites every property with the other profile's value, nulls included, so no field
        /// keeps an older local value. Question objects and Country are assigned as they are, so
        /// both profiles then refer to the same objects.
        /// </summary>
        public void UpdateFrom(IKycProfile other)
        {
            // other must not be null: this first read would throw a NullReferenceException before
            // any field changes.
            Status = other.Status;
            SkipDocumentsIsAvailable = other.SkipDocumentsIsAvailable;
            MarginQuestion = other.MarginQuestion;
            StopOutQuestion = other.StopOutQuestion;
            RiskLosingQuestion = other.RiskLosingQuestion;
            HoldInvestmentQuestion = other.HoldInvestmentQuestion;
            RegionId = other.RegionId;
            AmountOfForexTradesLast12Months = other.AmountOfForexTradesLast12Months;
            AreDerivativeProductsSuitable = other.AreDerivativeProductsSuitable;
            ForexExperienceInYears = other.ForexExperienceInYears;
            EmploymentArea = other.EmploymentArea;
            EmploymentStatus = other.EmploymentStatus;
            AnnualIncome = other.AnnualIncome;
            SourceOfIncome = other.SourceOfIncome;
            TotalEstimatedNetWorth = other.TotalEstimatedNetWorth;
            LevelOfEducation = other.LevelOfEducation;
            FinancialCommitmentsQuestion = other.FinancialCommitmentsQuestion;
            CryptoExperience = other.CryptoExperience;
            CryptoExchangeQuestion = other.CryptoExchangeQuestion;
            CryptoUnitQuestion = other.CryptoUnitQuestion;
            FinancialInstrumentExperience = other.FinancialInstrumentExperience;
            LeverageQuestion = other.LeverageQuestion;
            IsUsCitizenForTaxPurpose = other.IsUsCitizenForTaxPurpose;
            MaritalStatusQuestion = other.MaritalStatusQuestion;
            AmountOfTradesQuestion = other.AmountOfTradesQuestion;
            PeriodOfExecutionQuestion = other.PeriodOfExecutionQuestion;
            RelevantEducationQuestion = other.RelevantEducationQuestion;
            MaximumVolumeQuestion = other.MaximumVolumeQuestion;
            TradingPurposeQuestion = other.TradingPurposeQuestion;
            ExpectedDepositQuestion = other.ExpectedDepositQuestion;
            City = other.City;
            Country = other.Country;
            DateOfBirth = other.DateOfBirth;
            Email = other.Email;
            FirstName = other.FirstName;
            Phone = other.Phone;
            StreetAddress = other.StreetAddress;
            Surname = other.Surname;
            UserAgreement = other.UserAgreement;
            Zip = other.Zip;
            UsTaxCode = other.UsTaxCode;
            SkipKycDocumentsTimestamp = other.SkipKycDocumentsTimestamp;

            // Raised once, after every field is copied, so a handler never sees a half-updated
            // profile; with no subscribers nothing happens.
            Updated?.Invoke();
        }
    }
}
