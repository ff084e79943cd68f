/*
 * Computes a KYC risk score as the plain sum of the Score of twenty-five profile answers. An
 * unanswered item (null) adds nothing. Each result is logged. The appropriateness test service
 * compares this sum against its pass threshold.
 */
using Core.Container.Attributes;
using Mobile.Domain.CId.ProfileManagement;
using Core.Tools.Application.Instrumentation.Log;

namespace Mobile.Domain.ProfileManagement
{
    [Export(InstanceKind.Singleton, new[] { typeof(IKycProfileManagementRiskScoringProvider) })]
    public class KycProfileManagementRiskScoringProvider : IKycProfileManagementRiskScoringProvider
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(KycProfileManagementRiskScoringProvider));
        public int CalculateScore(IKycProfile kycProfile)
        {
            // No weighting or clamping is applied. For example, a profile with only education
            // scored 10 and employment status scored 25 totals 35, because every other null answer
            // contributes 0; the test service then counts that as a pass.
            var score = (kycProfile.LevelOfEducation?.Score ?? 0)
                + (kycProfile.EmploymentStatus?.Score ?? 0)
                + (kycProfile.EmploymentArea?.Score ?? 0)
                + (kycProfile.ForexExperienceInYears?.Score ?? 0)
                + (kycProfile.AmountOfForexTradesLast12Months?.Score ?? 0)
                + (kycProfile.FinancialInstrumentExperience?.Score ?? 0)
                + (kycProfile.MarginQuestion?.Score ?? 0)
                + (kycProfile.StopOutQuestion?.Score ?? 0)
                + (kycProfile.LeverageQuestion?.Score ?? 0)
                + (kycProfile.CryptoExperience?.Score ?? 0)
                + (kycProfile.CryptoUnitQuestion?.Score ?? 0)
                + (kycProfile.CryptoExchangeQuestion?.Score ?? 0)
                + (kycProfile.MaritalStatusQuestion?.Score ?? 0)
                + (kycProfile.AmountOfTradesQuestion?.Score ?? 0)
                + (kycProfile.PeriodOfExecutionQuestion?.Score ?? 0)
                + (kycProfile.RelevantEducationQuestion?.Score ?? 0)
                + (kycProfile.MaximumVolumeQuestion?.Score ?? 0)
                + (kycProfile.ExpectedDepositQuestion?.Score ?? 0)
                + (kycProfile.HoldInvestmentQuestion?.Score ?? 0)
                + (kycProfile.RiskLosingQuestion?.Score ?? 0)
                + (kycProfile.TradingPurposeQuestion?.Score ?? 0)
                + (kycProfile.FinancialCommitmentsQuestion?.Score ?? 0)
                + (kycProfile.TotalEstimatedNetWorth?.Score ?? 0)
                + (kycProfile.AnnualIncome?.Score ?? 0)
                + (kycProfile.AreDerivativeProductsSuitable?.Score ?? 0);
            // Every calculation writes one info-level log line with the resulting score.
            _logger.Info($"Calculate KYC Score: {score}");
            return score;
        }
    }
}
