/*
 * Copies the per-field validity flags that the server sends inside the KYC profile message into a
 * domain validity object, one flag for each profile field or questionnaire answer. The code does
 * nothing beyond this copy and works only from message to domain, so a new flag on either side has
 * to be added to the initializer by hand.
 */
namespace Mobile.Infrastructure.Server.Connection.CId.ProfileManagement.Translation
{
    using Core.Container.Attributes;
    using Core.Protobuf.CId.Messages;

    using Mobile.Domain.CId.ProfileManagement;

    /// <summary>
    /// Registered as a shared singleton under the ProfileManagement name; it has no fields, so each
    /// call depends only on its argument.
    /// </summary>
    [Export(InstanceKind.Singleton, "ProfileManagement", typeof(IKycProfileValidityInformationTranslator))]
    public class KycProfileValidityInformationTranslator : IKycProfileValidityInformationTranslator
    {
        /// <summary>
        /// Takes the same ProtoCIDPellaroKyc type that KycProfileTranslator turns into a profile,
        /// so a caller can pass one message to both. The message is not null-checked, so a null
        /// argument throws a NullReferenceException.
        /// </summary>
        public KycProfileValidityInformation ToDomain(ProtoCIDPellaroKyc proto)
        {
            // Names match one to one except the stop-out flag, which is read from SOQuestionValid.
            // Some flags, such as those for stocks experience, risk warning and average
            // transaction size, cover values that KycProfileTranslator does not map, so validity
            // is reported for more than the profile object holds. Any property left out of this
            // initializer keeps its type's default value.
            return new KycProfileValidityInformation
            {
                DateOfBirthValid = proto.DateOfBirthValid,
                CityValid = proto.CityValid,
                AmountOfStocksTradesLast12MonthsValid = proto.AmountOfStocksTradesLast12MonthsValid,
                EmploymentAreaValid = proto.EmploymentAreaValid,
                ForexExperienceInYearsValid = proto.ForexExperienceInYearsValid,
                EmploymentStatusValid = proto.EmploymentStatusValid,
                CountryValid = proto.CountryValid,
                FirstNameValid = proto.FirstNameValid,
                IsFinancialExperienceDeclaredValid = proto.IsFinancialExperienceDeclaredValid,
                IsAppropriatenessTestPassedValid = proto.IsAppropriatenessTestPassedValid,
                AmountOfForexTradesLast12MonthsValid = proto.AmountOfForexTradesLast12MonthsValid,
                ZipValid = proto.ZipValid,
                SurnameValid = proto.SurnameValid,
                RiskWarningValid = proto.RiskWarningValid,
                IsForexExperienceDeclaredValid = proto.IsForexExperienceDeclaredValid,
                LevelOfEducationValid = proto.LevelOfEducationValid,
                ObjectiveValid = proto.ObjectiveValid,
                RiskWarningAcknowledgedValid = proto.RiskWarningAcknowledgedValid,
                IsStocksExperienceDeclaredValid = proto.IsStocksExperienceDeclaredValid,
                StreetAddressValid = proto.StreetAddressValid,
                IsUsCitizenForTaxPurposeValid = proto.IsUsCitizenForTaxPurposeValid,
                AnnualIncomeValid = proto.AnnualIncomeValid,
                SourceOfIncomeValid = proto.SourceOfIncomeValid,
                AverageValueSizePerTransactionValid = proto.AverageValueSizePerTransactionValid,
                AreDerivativeProductsSuitableValid = proto.AreDerivativeProductsSuitableValid,
                PhoneValid = proto.PhoneValid,
                UsTaxCodeValid = proto.UsTaxCodeValid,
                StocksExperienceInYearsValid = proto.StocksExperienceInYearsValid,
                UserAgreementValid = proto.UserAgreementValid,
                FinancialExperienceDetailsValid = proto.FinancialExperienceDetailsValid,
                EmailValid = proto.EmailValid,
                TotalEstimatedNetWorthValid = proto.TotalEstimatedNetWorthValid,
                EmploymentAreaDetailsValid = proto.EmploymentAreaDetailsValid,
                DesiredAccountLeverageValid = proto.DesiredAccountLeverageValid,
                ExperienceInForexValid = proto.ExperienceInForexValid,
                ExperienceDeclaredValid = proto.ExperienceDeclaredValid,
                CryptoExchangeQuestionValid = proto.CryptoExchangeQuestionValid,
                CryptoExperienceValid = proto.CryptoExperienceValid,
                CryptoUnitQuestionValid = proto.CryptoUnitQuestionValid,
                FinancialInstrumentExperienceValid = proto.FinancialInstrumentExperienceValid,
                LeverageQuestionValid = proto.LeverageQuestionValid,
                MarginQuestionValid = proto.MarginQuestionValid,
                StopOutQuestionValid = proto.SOQuestionValid,
                MaritalStatusValid = proto.MaritalStatusValid,
                RelevantEducationValid = proto.RelevantEducationValid,
                MaximumVolumeValid = proto.MaximumVolumeValid,
                ExpectedDepositValid = proto.ExpectedDepositValid,
                FinancialCommitmentsValid = proto.FinancialCommitmentsValid,
                TradingPurposeValid = proto.TradingPurposeValid,
                RiskLosingValid = proto.RiskLosingValid,
                HoldInvestmentValid = proto.HoldInvestmentValid,
                AmountOfTradesValid = proto.AmountOfTradesValid,
                PeriodOfExecutionValid = proto.PeriodOfExecutionValid
            };
        }
    }
}
