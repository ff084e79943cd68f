/*
 * Holds one boolean per KYC profile field telling whether that field's value is valid. The object
 * is mutable and is refreshed in place from another IKycProfileValidityInformation, and each
 * refresh is announced through Updated.
 */
using System;
using Mobile.Domain.CId.ProfileManagement;
using Core.Tools.Extensions;

namespace Mobile.Infrastructure.Server.Connection.CId.ProfileManagement
{
    /// <summary>
    /// The properties are plain auto properties with no change notification, so setting one
    /// directly raises nothing; listeners on Updated only learn of changes made through UpdateFrom.
    /// </summary>
    public class KycProfileValidityInformation : IKycProfileValidityInformation
    {
        /// <summary>
        /// A newly constructed instance has every flag false, which reads as every field invalid
        /// until the first UpdateFrom or assignment.
        /// </summary>
        public bool AmountOfForexTradesLast12MonthsValid { get; set; }
        public bool AmountOfStocksTradesLast12MonthsValid { get; set; }
        public bool AnnualIncomeValid { get; set; }
        public bool AreDerivativeProductsSuitableValid { get; set; }
        public bool AverageValueSizePerTransactionValid { get; set; }
        public bool CityValid { get; set; }
        public bool CountryValid { get; set; }
        public bool DateOfBirthValid { get; set; }
        public bool EmailValid { get; set; }
        public bool EmploymentAreaValid { get; set; }
        public bool EmploymentStatusValid { get; set; }
        public bool FinancialExperienceDetailsValid { get; set; }
        public bool FirstNameValid { get; set; }
        public bool ForexExperienceInYearsValid { get; set; }
        public bool IsAppropriatenessTestPassedValid { get; set; }
        public bool IsFinancialExperienceDeclaredValid { get; set; }
        public bool IsForexExperienceDeclaredValid { get; set; }
        public bool IsStocksExperienceDeclaredValid { get; set; }
        public bool IsUsCitizenForTaxPurposeValid { get; set; }
        public bool LevelOfEducationValid { get; set; }
        public bool NationalityValid { get; set; }
        public bool ObjectiveValid { get; set; }
        public bool PhoneValid { get; set; }
        public bool RiskWarningValid { get; set; }
        public bool RiskWarningAcknowledgedValid { get; set; }
        public bool SourceOfIncomeValid { get; set; }
        public bool StocksExperienceInYearsValid { get; set; }
        public bool StreetAddressValid { get; set; }
        public bool SurnameValid { get; set; }
        public bool TotalEstimatedNetWorthValid { get; set; }
        public bool UserAgreementValid { get; set; }
        public bool UsTaxCodeValid { get; set; }
        public bool ZipValid { get; set; }
        /// <summary>
        /// The properties from here on are not in alphabetical order; UpdateFrom copies them in the
        /// same sequence, which makes it easier to compare the two lists.
        /// </summary>
        public bool EmploymentAreaDetailsValid { get; set; }
        public bool DesiredAccountLeverageValid { get; set; }
        public bool ExperienceInForexValid { get; set; }
        public bool ExperienceDeclaredValid { get; set; }
        public bool CryptoExchangeQuestionValid { get; set; }
        public bool CryptoExperienceValid { get; set; }
        public bool CryptoUnitQuestionValid { get; set; }
        public bool FinancialInstrumentExperienceValid { get; set; }
        public bool LeverageQuestionValid { get; set; }
        public bool MarginQuestionValid { get; set; }
        public bool StopOutQuestionValid { get; set; }
        public bool MaritalStatusValid { get; set; }
        public bool AmountOfTradesValid { get; set; }
        public bool PeriodOfExecutionValid { get; set; }
        public bool RelevantEducationValid { get; set; }
        public bool MaximumVolumeValid { get; set; }
        public bool ExpectedDepositValid { get; set; }
        public bool FinancialCommitmentsValid { get; set; }
        public bool TradingPurposeValid { get; set; }
        public bool RiskLosingValid { get; set; }
        public bool HoldInvestmentValid { get; set; }

        /// <summary>
        /// Copies each flag from other, one assignment per property, and raises Updated only once
        /// at the end rather than per field. Any property added to the class or interface has to be
        /// assigned here as well, or it keeps its old value across updates. other must not be null:
        /// the first read would throw before any flag changes and before Updated is raised.
        /// </summary>
        public void UpdateFrom(IKycProfileValidityInformation other)
        {
            AmountOfForexTradesLast12MonthsValid = other.AmountOfForexTradesLast12MonthsValid;
            AmountOfStocksTradesLast12MonthsValid = other.AmountOfStocksTradesLast12MonthsValid;
            AnnualIncomeValid = other.AnnualIncomeValid;
            AreDerivativeProductsSuitableValid = other.AreDerivativeProductsSuitableValid;
            AverageValueSizePerTransactionValid = other.AverageValueSizePerTransactionValid;
            CityValid = other.CityValid;
            CountryValid = other.CountryValid;
            DateOfBirthValid = other.DateOfBirthValid;
            EmailValid = other.EmailValid;
            EmploymentAreaValid = other.EmploymentAreaValid;
            EmploymentStatusValid = other.EmploymentStatusValid;
            FinancialExperienceDetailsValid = other.FinancialExperienceDetailsValid;
            FirstNameValid = other.FirstNameValid;
            ForexExperienceInYearsValid = other.ForexExperienceInYearsValid;
            IsAppropriatenessTestPassedValid = other.IsAppropriatenessTestPassedValid;
            IsFinancialExperienceDeclaredValid = other.IsFinancialExperienceDeclaredValid;
            IsForexExperienceDeclaredValid = other.IsForexExperienceDeclaredValid;
            IsStocksExperienceDeclaredValid = other.IsStocksExperienceDeclaredValid;
            IsUsCitizenForTaxPurposeValid = other.IsUsCitizenForTaxPurposeValid;
            LevelOfEducationValid = other.LevelOfEducationValid;
            NationalityValid = other.NationalityValid;
            ObjectiveValid = other.ObjectiveValid;
            PhoneValid = other.PhoneValid;
            RiskWarningValid = other.RiskWarningValid;
            RiskWarningAcknowledgedValid = other.RiskWarningAcknowledgedValid;
            SourceOfIncomeValid = other.SourceOfIncomeValid;
            StocksExperienceInYearsValid = other.StocksExperienceInYearsValid;
            StreetAddressValid = other.StreetAddressValid;
            SurnameValid = other.SurnameValid;
            TotalEstimatedNetWorthValid = other.TotalEstimatedNetWorthValid;
            UserAgreementValid = other.UserAgreementValid;
            UsTaxCodeValid = other.UsTaxCodeValid;
            ZipValid = other.ZipValid;
            // The copy continues in the declaration order of the later, unordered properties.
            EmploymentAreaDetailsValid = other.EmploymentAreaDetailsValid;
            DesiredAccountLeverageValid = other.DesiredAccountLeverageValid;
            ExperienceInForexValid = other.ExperienceInForexValid;
            ExperienceDeclaredValid = other.ExperienceDeclaredValid;
            CryptoExchangeQuestionValid = other.CryptoExchangeQuestionValid;
            CryptoExperienceValid = other.CryptoExperienceValid;
            CryptoUnitQuestionValid = other.CryptoUnitQuestionValid;
            FinancialInstrumentExperienceValid = other.FinancialInstrumentExperienceValid;
            LeverageQuestionValid = other.LeverageQuestionValid;
            MarginQuestionValid = other.MarginQuestionValid;
            StopOutQuestionValid = other.StopOutQuestionValid;
            MaritalStatusValid = other.MaritalStatusValid;
            AmountOfTradesValid = other.AmountOfTradesValid;
            PeriodOfExecutionValid = other.PeriodOfExecutionValid;
            RelevantEducationValid = other.RelevantEducationValid;
            MaximumVolumeValid = other.MaximumVolumeValid;
            ExpectedDepositValid = other.ExpectedDepositValid;
            FinancialCommitmentsValid = other.FinancialCommitmentsValid;
            TradingPurposeValid = other.TradingPurposeValid;
            RiskLosingValid = other.RiskLosingValid;
            HoldInvestmentValid = other.HoldInvestmentValid;

            // Raised after all assignments, so a handler reading any flag sees the complete new
            // set. It fires on every call, even when no flag changed.
            Updated.Raise();
        }

        /// <summary>
        /// Raised by UpdateFrom only; direct property sets never raise it.
        /// </summary>
        public event Action Updated;
    }
}
