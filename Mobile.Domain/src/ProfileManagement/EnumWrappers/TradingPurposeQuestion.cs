/*
 * Provides a closed set of TradingPurposeQuestion instances, one per TradingPurpose member plus
 * NotSpecified, each built once through the private constructor. Every instance has a score of 0.
 * NotSpecified is the only blank instance and the only one with a null Value.
 */
using Mobile.Domain.ProfileManagement.Enums;

namespace Mobile.Domain.ProfileManagement.EnumWrappers
{
    public class TradingPurposeQuestion : ITradingPurposeQuestion
    {
        /// <summary>
        /// The constructor is private, so the static fields below are the only instances. Since
        /// Equals is not overridden, comparing by reference matches them correctly.
        /// </summary>
        private TradingPurposeQuestion(TradingPurpose? value, int score, bool isBlank)
        {
            Value = value;
            Score = score;
            IsBlank = isBlank;
        }

        public TradingPurpose? Value { get; }
        public int Score { get; }
        public bool IsBlank { get; }

        /// <summary>
        /// isBlank defaults to false, so only NotSpecified passes true.
        /// </summary>
        private static TradingPurposeQuestion New(TradingPurpose? value, int score, bool isBlank = false)
        {
            return new TradingPurposeQuestion(value, score, isBlank);
        }

        public static readonly TradingPurposeQuestion NotSpecified = New(null, 0, true);
        /// <summary>
        /// All seven purposes are created with score 0, so choosing any of them adds nothing to a
        /// score total.
        /// </summary>
        public static readonly TradingPurposeQuestion IntradayTrading = New(TradingPurpose.IntradayTrading, 0);
        public static readonly TradingPurposeQuestion ShortTermInvestments = New(TradingPurpose.ShortTermInvestments, 0);
        public static readonly TradingPurposeQuestion Speculation = New(TradingPurpose.Speculation, 0);
        public static readonly TradingPurposeQuestion HedgingOfExposure = New(TradingPurpose.HedgingOfExposure, 0);
        public static readonly TradingPurposeQuestion InvestmentPortfolioDiversification = New(TradingPurpose.InvestmentPortfolioDiversification, 0);
        public static readonly TradingPurposeQuestion BuyAndHoldInvestment = New(TradingPurpose.BuyAndHoldInvestment, 0);
        public static readonly TradingPurposeQuestion CapitalPreservation = New(TradingPurpose.CapitalPreservation, 0);
    }
}
