/*
 * Immutable record of an account's available funds and its optional unrealized management and
 * performance fees; the constructor stores the values without checks.
 */
using System;

namespace Mobile.Domain.Copy.Followers
{
    public class AvailableFundsInfo
    {
        public AvailableFundsInfo(decimal availableFunds, decimal? unrealizedManagementFee, decimal? unrealizedPerformanceFee)
        {
            AvailableFunds = availableFunds;
            UnrealizedManagementFee = unrealizedManagementFee;
            UnrealizedPerformanceFee = unrealizedPerformanceFee;
        }

        public decimal AvailableFunds { get; }

        /// <summary>Null when the server sent none.</summary>
        public decimal? UnrealizedManagementFee { get; }

        /// <summary>
        /// Null is kept apart from zero: null means there is no value, while 0 is a fee of zero.
        /// </summary>
        public decimal? UnrealizedPerformanceFee { get; }
    }
}
