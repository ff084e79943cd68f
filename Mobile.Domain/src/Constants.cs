/*
 * Holds shared application constants: names, trading limits and defaults in pips, text symbols,
 * timeouts and fixed text values used across the domain.
 */
using System;
using Core.Tools.Extensions;

namespace Mobile.Domain
{
    public static class Constants
    {
        public const string ApplicationName = "miriNex";
        public const int PendingOrderExpirationTimeDifferenceMinutes = 12;
        /// <summary>
        /// Lower bound that pairs with the twelve-minute difference above, both measured in
        /// minutes.
        /// </summary>
        public const int PendingOrderExpirationMinTimeDifferenceMinutes = 1;
        public const int ProtectionViewModelPipsValidatorMinValue = 0;
        public const int DefaultMaxDigitsAfterDot = 2;
        public const int MaxDigitsAfterDotConstraint = 27;
        public const int MaxPipsPrecision = 6;
        public const int MaxFavoriteChartFramePeriods = 20;
        private const int MaxProtoMoneyCapacity = 100;
        private const int MaxPossibleLotSizeCapacity = 1000000;
        /// <summary>
        /// The supported numeric range is symmetric, running from the negative to the positive of
        /// the same magnitude.
        /// </summary>
        public const long MinSupportedNumericValue = -92233720368;
        public const long MaxSupportedNumericValue = 92233720368;
        public static readonly decimal DefaultPriceCoordinateStepSize = 0.01M;
        public static readonly decimal MinimumPipsForTakeProfit = 0.1M;
        /// <summary>
        /// This value is negative while the take profit minimum is positive, so the two share a
        /// magnitude of 0.1 pips with opposite signs.
        /// </summary>
        public static readonly decimal MaximumPipsForStopLoss = -0.1M;
        public static readonly decimal MinimumPipsForMarketRange = 0M;
        public static readonly decimal TakeProfitDefaultPips = 15;
        public static readonly decimal DefaultSlippageInPips = 5;
        public const int OffsetForDefaultValuePips = 10;
        public const int TradingAccountMaximumAccountNameLength = 200;
        /// <summary>
        /// Built with the Seconds extension, giving a ten-second span.
        /// </summary>
        public static TimeSpan RefreshMarketDepthTimeout = 10.Seconds();
        /// <summary>
        /// Unicode U+00A0 is a space that prevents a line break, and the next constant, U+200B, is
        /// a space that takes no width.
        /// </summary>
        public const string NonBreakingSpace = "\u00A0";
        public const string ZeroWidthSpace = "\u200B";
        public const string Dash = "-";
        /// <summary>
        /// This is the en dash U+2013, and the next line holds the em dash U+2014, alongside the
        /// plain hyphen above.
        /// </summary>
        public const string NDash = "–";
        public const string MDash = "—";
        public const string Ellipsis = "...";
        public const int MaxBytesOfMessageToLog = 200;
        public const string Re = "Re";
        public const string Ra = "Ra";
        public const string H = "H";
        public const string EulaUrlForCopy = "https://www.vendor.example/eula.mobile";
        public const string AppleReviewAccount = "review-account@vendor.example";
        public const string InvitedTradersFileName = "invited_traders";
        public const int InviteRequestsConnectionWaitingTimeoutInSeconds = 4;
        public const string OpenProfileDevUrl = "https://profile-dev.vendor.example";
        public const string OpenProfileProdUrl = "https://profile.vendor.example";
    }
}
