/*
 * Builds the picker fields of the KYC form. Each field gets a new value adapter made from three
 * lambdas on the profile: one reads the answer, one writes it, and one reads its validity flag. It
 * also gets the option array for its question, a validator and the picker navigation command
 * factory. CreateCountry gives the address-section country picker. Create maps each questionnaire
 * property to its title, options and validity flag, and leaves every questionnaire field without a
 * group.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.CId.ProfileManagement;
using Mobile.Domain.Kyc;
using Mobile.Domain.Repositories.Countries;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Kyc.Properties.Editable.Factories;
using Mobile.ViewModels.Kyc.Properties.ValueAdapters.Factories;
using Mobile.ViewModels.PickerPage;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Kyc.Properties.Selectable.Factories
{
    /// <summary>
    /// List fields of the KYC form: each reads and writes one answer of the profile, with that answer's validity flag
    /// and the options of the list value factory.
    /// </summary>
    [Export(InstanceKind.PerContainer, typeof(IListPropertiesFactory))]
    public class ListPropertiesFactory : IListPropertiesFactory
    {
        /// <summary>
        /// Makes one adapter per created field from the getter, setter and validity-flag lambdas.
        /// </summary>
        private readonly IKycProfileValueAdapterFactory _valueAdapterFactory;
        /// <summary>
        /// Supplies a newly built option array each time a field is created.
        /// </summary>
        private readonly IKycProfileListValueViewModelsFactory _values;
        /// <summary>
        /// Received once, so every tax-citizen field made by this factory shares this single
        /// validator instance. The phone validator, by contrast, is requested from its factory per
        /// field.
        /// </summary>
        private readonly IUsTaxCitizenValidator _usTaxCitizenValidator;
        private readonly IValidationAdapterFactory _validationAdapterFactory;
        private readonly IPickerNavigationCommandFactory _pickerNavigationCommandFactory;

        public ListPropertiesFactory(IKycProfileValueAdapterFactory valueAdapterFactory,
            IKycProfileListValueViewModelsFactory values,
            IUsTaxCitizenValidator usTaxCitizenValidator,
            IValidationAdapterFactory validationAdapterFactory,
            IPickerNavigationCommandFactory pickerNavigationCommandFactory)
        {
            _valueAdapterFactory = valueAdapterFactory;
            _values = values;
            _usTaxCitizenValidator = usTaxCitizenValidator;
            _validationAdapterFactory = validationAdapterFactory;
            _pickerNavigationCommandFactory = pickerNavigationCommandFactory;
        }

        /// <summary>
        /// Country belongs to the address group, and its options are rebuilt and re-sorted by name
        /// on every call.
        /// </summary>
        public IKycProfileListPropertyViewModel<ICountry> CreateCountry()
        {
            return Create(() => MobileStrings.Kyc_Country, PropertyGroupNumbers.AddressGroupNumber, _values.CreateCountryListOptionViewModels(),
                p => p.Country, (p, v) => p.Country = v, v => v.CountryValid);
        }

        /// <summary>
        /// Every case passes null as the group id. A new question needs its own case that pairs the
        /// getter and setter with the matching validity flag, whose name does not always follow the
        /// property's: MaritalStatusQuestion uses MaritalStatusValid, for example.
        /// </summary>
        public IKycProfileListPropertyViewModel Create(KycQuestionnaireSectionProperty property)
        {
            switch (property)
            {
                // The only questionnaire field with a validator. Its Yes and No options carry
                // bool? answers, so the adapter and view model are typed bool?.
                case KycQuestionnaireSectionProperty.IsUsCitizenForTaxPurpose:
                    return Create(() => MobileStrings.Kyc_IsUsCitizenForTaxPurpose, null, _values.GetYesNoNullableList(),
                        p => p.IsUsCitizenForTaxPurpose, (p, v) => p.IsUsCitizenForTaxPurpose = v, v => v.IsUsCitizenForTaxPurposeValid, _usTaxCitizenValidator);
                // Options are the MaritalStatus enum values, each wrapped in a
                // MaritalStatusQuestion.
                case KycQuestionnaireSectionProperty.MaritalStatusQuestion:
                    return Create(() => MobileStrings.Kyc_MaritalStatus, null, _values.GetMaritalStatus(),
                        p => p.MaritalStatusQuestion, (p, v) => p.MaritalStatusQuestion = v, v => v.MaritalStatusValid);
                case KycQuestionnaireSectionProperty.LevelOfEducation:
                    // Titled by enum member names rather than localized text.
                    return Create(() => MobileStrings.Kyc_LevelOfEducation, null, _values.GetLevelsOfEducation(),
                        p => p.LevelOfEducation, (p, v) => p.LevelOfEducation = v, v => v.LevelOfEducationValid);
                case KycQuestionnaireSectionProperty.EmploymentStatus:
                    return Create(() => MobileStrings.Kyc_EmploymentStatus, null, _values.GetEmploymentStatuses(),
                        p => p.EmploymentStatus, (p, v) => p.EmploymentStatus = v, v => v.EmploymentStatusValid);
                case KycQuestionnaireSectionProperty.EmploymentArea:
                    return Create(() => MobileStrings.Kyc_EmploymentArea, null, _values.GetEmploymentAreas(),
                        p => p.EmploymentArea, (p, v) => p.EmploymentArea = v, v => v.EmploymentAreaValid);
                case KycQuestionnaireSectionProperty.AmountOfTradesQuestion:
                    return Create(() => MobileStrings.Kyc_AmountOfTrades, null, _values.GetAmountOfTrades(),
                        p => p.AmountOfTradesQuestion, (p, v) => p.AmountOfTradesQuestion = v, v => v.AmountOfTradesValid);
                case KycQuestionnaireSectionProperty.PeriodOfExecutionQuestion:
                    return Create(() => MobileStrings.Kyc_PeriodOfExecution, null, _values.GetPeriodOfExecution(),
                        p => p.PeriodOfExecutionQuestion, (p, v) => p.PeriodOfExecutionQuestion = v, v => v.PeriodOfExecutionValid);
                case KycQuestionnaireSectionProperty.StopOutQuestion:
                    return Create(() => MobileStrings.Kyc_StopOut, null, _values.GetStopOutQuestion(),
                        p => p.StopOutQuestion, (p, v) => p.StopOutQuestion = v, v => v.StopOutQuestionValid);
                case KycQuestionnaireSectionProperty.RelevantEducationQuestion:
                    return Create(() => MobileStrings.Kyc_RelevantEducation, null, _values.GetRelevantEducation(),
                        p => p.RelevantEducationQuestion, (p, v) => p.RelevantEducationQuestion = v, v => v.RelevantEducationValid);
                case KycQuestionnaireSectionProperty.MarginQuestion:
                    return Create(() => MobileStrings.Kyc_Margin, null, _values.GetMarginQuestion(),
                        p => p.MarginQuestion, (p, v) => p.MarginQuestion = v, v => v.MarginQuestionValid);
                case KycQuestionnaireSectionProperty.MaximumVolumeQuestion:
                    return Create(() => MobileStrings.Kyc_MaximumVolume, null, _values.GetMaximumVolume(),
                        p => p.MaximumVolumeQuestion, (p, v) => p.MaximumVolumeQuestion = v, v => v.MaximumVolumeValid);
                // Options are the static LeverageQuestion instances other than NotSpecified,
                // titled Yes or No.
                case KycQuestionnaireSectionProperty.LeverageQuestion:
                    return Create(() => MobileStrings.Kyc_Leverage, null, _values.GetLeverageQuestion(),
                        p => p.LeverageQuestion, (p, v) => p.LeverageQuestion = v, v => v.LeverageQuestionValid);
                // The only list whose answers are raw enum values rather than wrapper objects.
                case KycQuestionnaireSectionProperty.SourceOfIncome:
                    return Create(() => MobileStrings.Kyc_SourceOfIncome, null, _values.GetSourcesOfIncome(),
                        p => p.SourceOfIncome, (p, v) => p.SourceOfIncome = v, v => v.SourceOfIncomeValid);
                // Options are the distinct AnnualIncome values whose localized string is not
                // empty.
                case KycQuestionnaireSectionProperty.AnnualIncome:
                    return Create(() => MobileStrings.Kyc_AnnualIncome, null, _values.GetAnnualIncomes(),
                        p => p.AnnualIncome, (p, v) => p.AnnualIncome = v, v => v.AnnualIncomeValid);
                case KycQuestionnaireSectionProperty.TotalEstimatedNetWorth:
                    return Create(() => MobileStrings.Kyc_TotalEstimatedNetWorth, null, _values.GetTotalEstimatedNetWorths(),
                        p => p.TotalEstimatedNetWorth, (p, v) => p.TotalEstimatedNetWorth = v, v => v.TotalEstimatedNetWorthValid);
                case KycQuestionnaireSectionProperty.ExpectedDepositQuestion:
                    // Options come from the static ExpectedDepositQuestion instances read by
                    // reflection, so their titles are evaluated only when requested.
                    return Create(() => MobileStrings.Kyc_ExpectedDeposit, null, _values.GetExpectedDeposit(),
                        p => p.ExpectedDepositQuestion, (p, v) => p.ExpectedDepositQuestion = v, v => v.ExpectedDepositValid);
                case KycQuestionnaireSectionProperty.FinancialCommitmentsQuestion:
                    return Create(() => MobileStrings.Kyc_FinancialCommitments, null, _values.GetFinancialCommitments(),
                        p => p.FinancialCommitmentsQuestion, (p, v) => p.FinancialCommitmentsQuestion = v, v => v.FinancialCommitmentsValid);
                case KycQuestionnaireSectionProperty.TradingPurposeQuestion:
                    return Create(() => MobileStrings.Kyc_TradingPurpose, null, _values.GetTradingPurpose(),
                        p => p.TradingPurposeQuestion, (p, v) => p.TradingPurposeQuestion = v, v => v.TradingPurposeValid);
                case KycQuestionnaireSectionProperty.RiskLosingQuestion:
                    return Create(() => MobileStrings.Kyc_RiskLosing, null, _values.GetRiskLosing(),
                        p => p.RiskLosingQuestion, (p, v) => p.RiskLosingQuestion = v, v => v.RiskLosingValid);
                case KycQuestionnaireSectionProperty.HoldInvestmentQuestion:
                    return Create(() => MobileStrings.Kyc_HoldInvestment, null, _values.GetHoldInvestment(),
                        p => p.HoldInvestmentQuestion, (p, v) => p.HoldInvestmentQuestion = v, v => v.HoldInvestmentValid);
                // Values without a case throw ArgumentOutOfRangeException carrying the value.
                default:
                    throw new ArgumentOutOfRangeException(nameof(property), property, null);
            }
        }

        /// <summary>
        /// Returns the concrete generic type, so CreateCountry can hand it back as the typed
        /// country interface, while Create(property) returns it through the non-generic interface.
        /// </summary>
        private KycProfileListPropertyViewModel<TValue> Create<TValue>(Func<string> titleGetter, int? groupId,
            IListOptionViewModelWithValue<TValue>[] options, Func<IKycProfile, TValue> valueGetter, Action<IKycProfile, TValue> valueSetter,
            Func<IKycProfileValidityInformation, bool> validityGetter, IAbstractValidator validator = null)
        {
            // The adapter is built first and handed to the new view model, which subscribes to it;
            // disposing that view model drops those subscriptions.
            var adapter = _valueAdapterFactory.CreateAdapter(valueGetter, valueSetter, validityGetter);
            // EmptyValidator.Instance is used when no validator is given. The validation adapter
            // factory and picker navigation command factory are the same instances for every
            // field.
            return new KycProfileListPropertyViewModel<TValue>(titleGetter, groupId, adapter, options, validator ?? EmptyValidator.Instance,
                _validationAdapterFactory, _pickerNavigationCommandFactory);
        }
    }
}
