/*
 * Read-only set of per-field validity flags for the profile data, one boolean per field or
 * question, with Updated for observers; none of these members can be set.
 */
using System;

namespace Mobile.Domain.CId.ProfileManagement
{
    public interface IKycProfileValidityInformation
    {
        /// <summary>
        /// The flags are independent booleans and no combined all-valid flag is declared, so a
        /// caller checking a form must test each flag it needs.
        /// </summary>
        bool AmountOfForexTradesLast12MonthsValid { get; }
        bool AmountOfStocksTradesLast12MonthsValid { get; }
        bool AnnualIncomeValid { get; }
        bool AreDerivativeProductsSuitableValid { get; }
        bool AverageValueSizePerTransactionValid { get; }
        bool CityValid { get; }
        bool CountryValid { get; }
        bool DateOfBirthValid { get; }
        bool EmailValid { get; }
        bool EmploymentAreaValid { get; }
        bool EmploymentStatusValid { get; }
        bool FinancialExperienceDetailsValid { get; }
        bool FirstNameValid { get; }
        bool ForexExperienceInYearsValid { get; }
        /// <summary>
        /// Not every flag pairs with an IKycProfile property: IsAppropriatenessTestPassedValid,
        /// NationalityValid and RiskWarningValid, among others, have no namesake there.
        /// </summary>
        bool IsAppropriatenessTestPassedValid { get; }
        bool IsFinancialExperienceDeclaredValid { get; }
        bool IsForexExperienceDeclaredValid { get; }
        bool IsStocksExperienceDeclaredValid { get; }
        bool IsUsCitizenForTaxPurposeValid { get; }
        bool LevelOfEducationValid { get; }
        bool NationalityValid { get; }
        bool ObjectiveValid { get; }
        bool PhoneValid { get; }
        bool RiskWarningValid { get; }
        bool RiskWarningAcknowledgedValid { get; }
        bool SourceOfIncomeValid { get; }
        bool StocksExperienceInYearsValid { get; }
        bool StreetAddressValid { get; }
        bool SurnameValid { get; }
        bool TotalEstimatedNetWorthValid { get; }
        bool MaritalStatusValid { get; }
        bool AmountOfTradesValid { get; }
        bool PeriodOfExecutionValid { get; }
        bool RelevantEducationValid { get; }
        bool MaximumVolumeValid { get; }
        bool ExpectedDepositValid { get; }
        /// <summary>
        /// UserAgreementValid pairs with the bool UserAgreement on IKycProfile, and ZipValid and
        /// UsTaxCodeValid pair with its Zip and UsTaxCode strings.
        /// </summary>
        bool UserAgreementValid { get; }
        bool UsTaxCodeValid { get; }
        bool ZipValid { get; }
        bool EmploymentAreaDetailsValid { get; }
        bool DesiredAccountLeverageValid { get; }
        bool ExperienceInForexValid { get; }
        bool ExperienceDeclaredValid { get; }
        bool CryptoExchangeQuestionValid { get; }
        bool CryptoExperienceValid { get; }
        bool CryptoUnitQuestionValid { get; }
        bool FinancialInstrumentExperienceValid { get; }
        bool LeverageQuestionValid { get; }
        bool MarginQuestionValid { get; }
        bool StopOutQuestionValid { get; }
        bool FinancialCommitmentsValid { get; }
        bool TradingPurposeValid { get; }
        bool RiskLosingValid { get; }
        bool HoldInvestmentValid { get; }

        /// <summary>
        /// Subscribe here to observe flag changes; IKycProfile declares its own Updated for the
        /// data itself.
        /// </summary>
        event Action Updated;
    }
}
