/*
 * A settings section made of independent on/off switches, one per KYC item. It holds no logic, so
 * the code that reads the section decides what each switch controls. No switch is initialised, so
 * a new section starts with every item disabled, and no flag implies or overrides another.
 */
using Core.GuiSettings.Model;

namespace Core.GuiSettings.Kyc
{
    /// <summary>
    /// Implementing ISettingsSection lets it be handled like the other settings sections, such as
    /// CreateDemoAccountSettingsSection.
    /// </summary>
    public class KycPerCountrySettingsSection : ISettingsSection
    {
        public bool IsIDOrPassportEnabled { get; set; }
        public bool IsProofOfAddressEnabled { get; set; }
        public bool IsAdditionalDocumentsEnabled { get; set; }
        public bool IsLevelOfEducationEnabled { get; set; }
        public bool IsAnnualIncomeEnabled { get; set; }
        public bool IsSourceOfIncomeEnabled { get; set; }
        public bool IsTotalEstimatedNetWorthEnabled { get; set; }
        public bool IsEmploymentStatusEnabled { get; set; }
        public bool IsEmploymentAreaEnabled { get; set; }
        public bool IsMarginQuestionEnabled { get; set; }
        public bool IsStopOutQuestionEnabled { get; set; }
        public bool IsLeverageQuestionEnabled { get; set; }
        public bool IsMaritalStatusEnabled { get; set; }
        public bool IsAmountOfTradesEnabled { get; set; }
        public bool IsPeriodOfExecutionEnabled { get; set; }
        public bool IsRelevantEducationEnabled { get; set; }
        public bool IsMaximumVolumeEnabled { get; set; }
        public bool IsExpectedDepositEnabled { get; set; }
        public bool IsFinancialCommitmentsEnabled { get; set; }
        public bool IsTradingPurposeEnabled { get; set; }
        public bool IsRiskLosingEnabled { get; set; }
        public bool IsHoldInvestmentEnabled { get; set; }
        public bool IsAppropriatenessTestPassedEnabled { get; set; }
        public bool IsDepositWhenStatusSubmittedEnabled { get; set; }
    }
}
