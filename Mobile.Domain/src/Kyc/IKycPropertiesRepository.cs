/*
 * Names the properties of each KYC form section and exposes them as repository collections: one
 * for the questionnaire, one for the final step and one for personal details.
 */
using System.Collections.Generic;
using Core.GuiSettings.Kyc;
using Mobile.Domain.Repositories.Collections;

namespace Mobile.Domain.Kyc
{
    /// <summary>
    /// Questionnaire questions, numbered 0 to 19 in declaration order, so inserting a member
    /// renumbers every later one.
    /// </summary>
    public enum KycQuestionnaireSectionProperty
    {
        IsUsCitizenForTaxPurpose,
        MaritalStatusQuestion,
        LevelOfEducation,
        EmploymentStatus,
        EmploymentArea,
        AmountOfTradesQuestion,
        PeriodOfExecutionQuestion,
        StopOutQuestion,
        RelevantEducationQuestion,
        MarginQuestion,
        MaximumVolumeQuestion,
        LeverageQuestion,
        SourceOfIncome,
        AnnualIncome,
        TotalEstimatedNetWorth,
        ExpectedDepositQuestion,
        FinancialCommitmentsQuestion,
        TradingPurposeQuestion,
        RiskLosingQuestion,
        HoldInvestmentQuestion
    }

    /// <summary>
    /// Final-section items: a user agreement followed by three document kinds.
    /// </summary>
    public enum KycFinalSectionProperty
    {
        UserAgreement,
        IdDocument,
        AddressDocument,
        AdditionalDocument
    }

    /// <summary>
    /// Personal detail fields, numbered 0 to 7 in declaration order.
    /// </summary>
    public enum KycDetailsSectionsProperty
    {
        FirstName,
        LastName,
        DateOfBirth,
        Country,
        Phone,
        StreetAddress,
        City,
        Zip,
    }

    public interface IKycPropertiesRepository
    {
        IRepositoryItems<KycQuestionnaireSectionProperty> QuestionnaireSectionProperties { get; }

        IRepositoryItems<KycFinalSectionProperty> FinalSectionProperties { get; }
        
        IRepositoryItems<KycDetailsSectionsProperty> DetailsSectionProperties { get; }

        /// <summary>
        /// Derives the applicable document properties from the KycGuiSettings passed in, so the
        /// result can differ with those settings.
        /// </summary>
        IEnumerable<KycFinalSectionProperty> GetKycFinalSectionDocumentsProperties(
            KycGuiSettings kycGuiSettings);
    }
}
