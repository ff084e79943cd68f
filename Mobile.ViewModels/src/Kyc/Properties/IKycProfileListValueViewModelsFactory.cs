/*
 * Supplies the option lists for KYC profile pickers. Each method returns an array of list-option
 * view models for one question, such as country, education, income or trading experience, and each
 * option carries a typed value. Most value types are wrapper interfaces, while sources of income
 * and the yes/no list use nullable values instead.
 */
using Mobile.Domain.ProfileManagement.Enums;
using Mobile.Domain.ProfileManagement.EnumWrappers;
using Mobile.Domain.Repositories.Countries;
using Mobile.ViewModels.Controls.ListOption;

namespace Mobile.ViewModels.Kyc.Properties
{
    public interface IKycProfileListValueViewModelsFactory
    {
        /// <summary>
        /// This is the only method named Create; the rest are Get methods that return arrays of the
        /// same shape.
        /// </summary>
        IListOptionViewModelWithValue<ICountry>[] CreateCountryListOptionViewModels();


        IListOptionViewModelWithValue<ILevelOfEducation>[] GetLevelsOfEducation();
        IListOptionViewModelWithValue<IEmploymentArea>[] GetEmploymentAreas();
        IListOptionViewModelWithValue<ILeverageQuestion>[] GetLeverageQuestion();
        IListOptionViewModelWithValue<IAnnualIncome>[] GetAnnualIncomes();
        /// <summary>
        /// SourceOfIncome is wrapped as nullable, so an option's value can be null.
        /// </summary>
        IListOptionViewModelWithValue<SourceOfIncome?>[] GetSourcesOfIncome();
        IListOptionViewModelWithValue<ITotalEstimatedNetWorth>[] GetTotalEstimatedNetWorths();
        IListOptionViewModelWithValue<IMaritalStatusQuestion>[] GetMaritalStatus();
        IListOptionViewModelWithValue<IAmountOfTradesQuestion>[] GetAmountOfTrades();
        IListOptionViewModelWithValue<IPeriodOfExecutionQuestion>[] GetPeriodOfExecution();
        IListOptionViewModelWithValue<IRelevantEducationQuestion>[] GetRelevantEducation();
        IListOptionViewModelWithValue<IMaximumVolumeQuestion>[] GetMaximumVolume();
        IListOptionViewModelWithValue<IEmploymentStatus>[] GetEmploymentStatuses();
        /// <summary>
        /// Values are bool?, so an option can hold null besides true and false.
        /// </summary>
        IListOptionViewModelWithValue<bool?>[] GetYesNoNullableList();
        IListOptionViewModelWithValue<IMarginQuestion>[] GetMarginQuestion();
        IListOptionViewModelWithValue<IStopOutQuestion>[] GetStopOutQuestion();
        IListOptionViewModelWithValue<IExpectedDepositQuestion>[] GetExpectedDeposit();
        IListOptionViewModelWithValue<IFinancialCommitmentsQuestion>[] GetFinancialCommitments();
        IListOptionViewModelWithValue<ITradingPurposeQuestion>[] GetTradingPurpose();
        IListOptionViewModelWithValue<IRiskLosingQuestion>[] GetRiskLosing();
        IListOptionViewModelWithValue<IHoldInvestmentQuestion>[] GetHoldInvestment();
    }
}
