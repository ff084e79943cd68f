/*
 * Formats each filter criterion of a strategies-filter event into a short text label for
 * analytics. Every method reads one property of the event and switches on it. The catch-all All
 * option, or Unknown for the ROI period, becomes the literal text "null". Each threshold becomes a
 * greater-than label. Any value without a case becomes "unknown" instead of throwing.
 */
using Mobile.Domain.Analytic.Events.Copy;
using Mobile.Domain.Copy.StrategyProviders.Filter.Options;

namespace Mobile.Infrastructure.Analytic.Events.Handlers.Extensions
{
    public static class StrategiesFilterAppliedEventExtensions
    {
        /// <summary>
        /// Demo and Live give "demo" and "live"; All gives the four-character string "null", not a
        /// null reference, so receivers see text in every case.
        /// </summary>
        public static string GetFormattedAccountType(this StrategiesFilterAppliedEvent strategiesFilterAppliedEvent)
        {
            switch (strategiesFilterAppliedEvent.AccountType)
            {
                case StrategyProviderAccountType.All: return "null";
                case StrategyProviderAccountType.Demo: return "demo";
                case StrategyProviderAccountType.Live: return "live";
                default: return "unknown";
            }
        }

        /// <summary>
        /// Example: StrategyAge.ThreeMonths yields "&gt; 3 months"; an integer cast to the enum
        /// that matches no member yields "unknown".
        /// </summary>
        public static string GetFormattedAge(this StrategiesFilterAppliedEvent strategiesFilterAppliedEvent)
        {
            switch (strategiesFilterAppliedEvent.Age)
            {
                case StrategyAge.All: return "null";
                case StrategyAge.OneWeek: return "> 1 week";
                case StrategyAge.OneMonth: return "> 1 month";
                case StrategyAge.ThreeMonths: return "> 3 months";
                case StrategyAge.SixMonths: return "> 6 months";
                case StrategyAge.OneYear: return "> 1 year";
                default: return "unknown";
            }
        }

        /// <summary>
        /// Reads the ROI period. Its Unknown member maps to "null" while values with no case map to
        /// "unknown", so the two outcomes stay distinguishable.
        /// </summary>
        public static string GetFormattedRoiPeriod(this StrategiesFilterAppliedEvent strategiesFilterAppliedEvent)
        {
            switch (strategiesFilterAppliedEvent.RoiPeriod)
            {
                case Domain.Copy.Roi.StrategyRoiPeriod.Unknown: return "null";
                case Domain.Copy.Roi.StrategyRoiPeriod.OneWeek: return "> 1 week";
                case Domain.Copy.Roi.StrategyRoiPeriod.OneMonth: return "> 1 month";
                case Domain.Copy.Roi.StrategyRoiPeriod.ThreeMonths: return "> 3 months";
                case Domain.Copy.Roi.StrategyRoiPeriod.SixMonths: return "> 6 months";
                case Domain.Copy.Roi.StrategyRoiPeriod.OneYear: return "> 1 year";
                default: return "unknown";
            }
        }

        /// <summary>
        /// Positive gives "&gt; 0%"; the remaining members give their percentage threshold, e.g.
        /// FiftyPercent gives "&gt; 50%".
        /// </summary>
        public static string GetFormattedRoi(this StrategiesFilterAppliedEvent strategiesFilterAppliedEvent)
        {
            switch (strategiesFilterAppliedEvent.Roi)
            {
                case StrategyRoi.All: return "null";
                case StrategyRoi.Positive: return "> 0%";
                case StrategyRoi.FivePercent: return "> 5%";
                case StrategyRoi.TenPercent: return "> 10%";
                case StrategyRoi.FifteenPercent: return "> 15%";
                case StrategyRoi.TwentyFivePercent: return "> 25%";
                case StrategyRoi.FiftyPercent: return "> 50%";
                default: return "unknown";
            }
        }

        /// <summary>
        /// Follower thresholds become plain counts, e.g. TwoHundredFiftyPlus gives "&gt; 250".
        /// </summary>
        public static string GetFormattedFollowersAmount(this StrategiesFilterAppliedEvent strategiesFilterAppliedEvent)
        {
            switch (strategiesFilterAppliedEvent.FollowersAmount)
            {
                case StrategyFollowersAmount.All: return "null";
                case StrategyFollowersAmount.TenPlus: return "> 10";
                case StrategyFollowersAmount.FiftyPlus: return "> 50";
                case StrategyFollowersAmount.OneHundredPlus: return "> 100";
                case StrategyFollowersAmount.TwoHundredFiftyPlus: return "> 250";
                case StrategyFollowersAmount.FiveHundredPlus: return "> 500";
                default: return "unknown";
            }
        }

        /// <summary>
        /// Amounts are abbreviated with k for thousands and M for a million, e.g.
        /// OneHundredThousandPlus gives "&gt; 100k".
        /// </summary>
        public static string GetFormattedFundsInManagement(this StrategiesFilterAppliedEvent strategiesFilterAppliedEvent)
        {
            switch (strategiesFilterAppliedEvent.FundsInManagement)
            {
                case StrategyFundsInManagement.All: return "null";
                case StrategyFundsInManagement.OneThousandPlus: return "> 1k";
                case StrategyFundsInManagement.TenThousandPlus: return "> 10k";
                case StrategyFundsInManagement.FiftyThousandPlus: return "> 50k";
                case StrategyFundsInManagement.OneHundredThousandPlus: return "> 100k";
                case StrategyFundsInManagement.FiveHundredThousandPlus: return "> 500k";
                case StrategyFundsInManagement.OneMillionPlus: return "> 1M";
                default: return "unknown";
            }
        }
    }
}
