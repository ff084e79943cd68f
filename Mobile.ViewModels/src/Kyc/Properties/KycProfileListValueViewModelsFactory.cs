/*
 * Builds the option lists of the KYC pickers, each option pairing a title getter with the answer
 * it selects. Plain enum answers go through FromEnum, which wraps each distinct value and titles
 * it. Answer classes that expose predefined instances as public static fields go through
 * FromFields, which reads them by reflection. Every call asks the option factory again, so nothing
 * is cached here.
 */
using System;
using System.Linq;
using System.Reflection;
using Core.Container.Attributes;
using Mobile.Domain.ProfileManagement.EnumExtensions;
using Mobile.Domain.ProfileManagement.Enums;
using Mobile.Domain.ProfileManagement.EnumWrappers;
using Mobile.Domain.Repositories.Countries;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Controls.ListOption;

namespace Mobile.ViewModels.Kyc.Properties
{
    /// <summary>
    /// The options of the KYC list fields: every answer of a question (the blank NotSpecified answer left out),
    /// titled with its text; countries by name.
    /// </summary>
    [Export(InstanceKind.Transient, typeof(IKycProfileListValueViewModelsFactory))]
    public class KycProfileListValueViewModelsFactory : IKycProfileListValueViewModelsFactory
    {
        /// <summary>
        /// Creates each option from a title getter and the answer value.
        /// </summary>
        private readonly IListOptionViewModelsFactory _optionFactory;
        private readonly ICountryRepository _countryRepository;

        public KycProfileListValueViewModelsFactory(IListOptionViewModelsFactory optionFactory, ICountryRepository countryRepository)
        {
            _optionFactory = optionFactory;
            _countryRepository = countryRepository;
        }

        /// <summary>
        /// Countries are sorted by Name with the default string comparer, which follows the current
        /// culture. Each option's title getter reads its country's Name whenever it is called,
        /// rather than a copy taken here.
        /// </summary>
        public IListOptionViewModelWithValue<ICountry>[] CreateCountryListOptionViewModels() =>
            _countryRepository.Items.OrderBy(c => c.Name).Select(c => _optionFactory.Create(() => c.Name, c)).ToArray();

        /// <summary>
        /// Titles here are the enum member names from ToString, not localized texts as in the
        /// ToText-based lists.
        /// </summary>
        public IListOptionViewModelWithValue<ILevelOfEducation>[] GetLevelsOfEducation() =>
            FromEnum<Domain.ProfileManagement.Enums.LevelOfEducation, ILevelOfEducation>(v => new Domain.ProfileManagement.EnumWrappers.LevelOfEducation(v), v => v.ToString());

        public IListOptionViewModelWithValue<IEmploymentArea>[] GetEmploymentAreas() =>
            FromEnum<Domain.ProfileManagement.Enums.EmploymentArea, IEmploymentArea>(v => new Domain.ProfileManagement.EnumWrappers.EmploymentArea(v), v => v.ToText());

        /// <summary>
        /// The static LeverageQuestion instances are listed and titled Yes or No from their Value,
        /// with null counting as No.
        /// </summary>
        public IListOptionViewModelWithValue<ILeverageQuestion>[] GetLeverageQuestion() =>
            FromFields<LeverageQuestion>(typeof(LeverageQuestion), w => YesNo(w.Value));

        public IListOptionViewModelWithValue<IAnnualIncome>[] GetAnnualIncomes() =>
            FromEnum<Domain.ProfileManagement.Enums.AnnualIncome, IAnnualIncome>(v => new Domain.ProfileManagement.EnumWrappers.AnnualIncome(v), v => v.ToLocalizedString());

        /// <summary>
        /// Source of income needs no wrapper: each enum value is stored directly as a nullable
        /// answer.
        /// </summary>
        public IListOptionViewModelWithValue<SourceOfIncome?>[] GetSourcesOfIncome() =>
            FromEnum<SourceOfIncome, SourceOfIncome?>(v => v, v => v.ToText());

        public IListOptionViewModelWithValue<ITotalEstimatedNetWorth>[] GetTotalEstimatedNetWorths() =>
            FromEnum<Domain.ProfileManagement.Enums.TotalEstimatedNetWorth, ITotalEstimatedNetWorth>(v => new Domain.ProfileManagement.EnumWrappers.TotalEstimatedNetWorth(v), v => v.ToText());

        public IListOptionViewModelWithValue<IMaritalStatusQuestion>[] GetMaritalStatus() =>
            FromEnum<MaritalStatus, IMaritalStatusQuestion>(v => new MaritalStatusQuestion(v), v => v.ToText());

        /// <summary>
        /// The title reads Value.Value of the answer and runs only when the option asks for its
        /// title. FromEnum, by contrast, calls its title for every value while filtering.
        /// </summary>
        public IListOptionViewModelWithValue<IAmountOfTradesQuestion>[] GetAmountOfTrades() =>
            FromFields<IAmountOfTradesQuestion>(typeof(AmountOfTradesQuestion), w => w.Value.Value.ToText());

        public IListOptionViewModelWithValue<IPeriodOfExecutionQuestion>[] GetPeriodOfExecution() =>
            FromEnum<PeriodOfExecution, IPeriodOfExecutionQuestion>(v => new PeriodOfExecutionQuestion(v), v => v.ToText());

        public IListOptionViewModelWithValue<IRelevantEducationQuestion>[] GetRelevantEducation() =>
            FromEnum<RelevantEducation, IRelevantEducationQuestion>(v => new RelevantEducationQuestion(v), v => v.ToText());

        public IListOptionViewModelWithValue<IMaximumVolumeQuestion>[] GetMaximumVolume() =>
            FromEnum<MaximumVolume, IMaximumVolumeQuestion>(v => new MaximumVolumeQuestion(v), v => v.ToText());

        public IListOptionViewModelWithValue<IEmploymentStatus>[] GetEmploymentStatuses() =>
            FromEnum<Domain.ProfileManagement.Enums.EmploymentStatus, IEmploymentStatus>(v => new Domain.ProfileManagement.EnumWrappers.EmploymentStatus(v), v => v.ToText());

        /// <summary>
        /// Only true and false are offered. The nullable answer type lets the field hold no answer,
        /// but no option selects null.
        /// </summary>
        public IListOptionViewModelWithValue<bool?>[] GetYesNoNullableList() => new[]
        {
            _optionFactory.Create<bool?>(() => MobileStrings.Yes, true),
            _optionFactory.Create<bool?>(() => MobileStrings.No, false)
        };

        /// <summary>
        /// Like levels of education, margin answers are titled by their enum member names.
        /// </summary>
        public IListOptionViewModelWithValue<IMarginQuestion>[] GetMarginQuestion() =>
            FromEnum<Domain.ProfileManagement.Enums.MarginQuestion, IMarginQuestion>(v => new Domain.ProfileManagement.EnumWrappers.MarginQuestion(v), v => v.ToString());

        /// <summary>
        /// Same pattern as the leverage question: the static StopOutQuestion instances, titled Yes
        /// or No from their Value.
        /// </summary>
        public IListOptionViewModelWithValue<IStopOutQuestion>[] GetStopOutQuestion() =>
            FromFields<StopOutQuestion>(typeof(StopOutQuestion), w => YesNo(w.Value));

        /// <summary>
        /// Built the same way as the amount of trades, so the same lazy title evaluation applies.
        /// </summary>
        public IListOptionViewModelWithValue<IExpectedDepositQuestion>[] GetExpectedDeposit() =>
            FromFields<IExpectedDepositQuestion>(typeof(ExpectedDepositQuestion), w => w.Value.Value.ToText());

        public IListOptionViewModelWithValue<IFinancialCommitmentsQuestion>[] GetFinancialCommitments() =>
            FromEnum<FinancialCommitments, IFinancialCommitmentsQuestion>(v => new FinancialCommitmentsQuestion(v), v => v.ToText());

        public IListOptionViewModelWithValue<ITradingPurposeQuestion>[] GetTradingPurpose() =>
            FromFields<ITradingPurposeQuestion>(typeof(TradingPurposeQuestion), w => w.Value.Value.ToText());

        public IListOptionViewModelWithValue<IRiskLosingQuestion>[] GetRiskLosing() =>
            FromEnum<RiskLosing, IRiskLosingQuestion>(v => new RiskLosingQuestion(v), v => v.ToText());

        public IListOptionViewModelWithValue<IHoldInvestmentQuestion>[] GetHoldInvestment() =>
            FromEnum<HoldInvestment, IHoldInvestmentQuestion>(v => new HoldInvestmentQuestion(v), v => v.ToText());

        /// <summary>
        /// Null and false both give No; only true gives Yes.
        /// </summary>
        private static string YesNo(bool? value) => value == true ? MobileStrings.Yes : MobileStrings.No;

        /// <summary>One option per enum member; members without a text are left out.</summary>
        private IListOptionViewModelWithValue<TAnswer>[] FromEnum<TEnum, TAnswer>(Func<TEnum, TAnswer> wrap, Func<TEnum, string> title)
            where TEnum : struct, Enum
        {
            // Distinct: an enum's other names for a value (AnnualIncome's bands) are the same member.
            return Enum.GetValues(typeof(TEnum)).Cast<TEnum>().Distinct()
                .Where(v => !string.IsNullOrEmpty(title(v)))
                .Select(v => _optionFactory.Create(() => title(v), wrap(v)))
                .ToArray();
        }

        /// <summary>One option per predefined answer of the wrapper class, in declaration order, NotSpecified excepted.</summary>
        private IListOptionViewModelWithValue<TAnswer>[] FromFields<TAnswer>(Type answers, Func<TAnswer, string> title)
        {
            // Only public static fields are read, so instances exposed as properties are not
            // listed. GetValue(null) reads each static value, and OfType drops values that are
            // null or not a TAnswer, so unrelated fields of the class are skipped. NotSpecified is
            // excluded by field name alone, so a differently named blank answer would be listed.
            return answers.GetFields(BindingFlags.Public | BindingFlags.Static)
                .Where(f => f.Name != "NotSpecified")
                .Select(f => f.GetValue(null)).OfType<TAnswer>()
                .Select(a => _optionFactory.Create(() => title(a), a))
                .ToArray();
        }
    }
}
