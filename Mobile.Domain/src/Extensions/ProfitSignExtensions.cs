/*
 * Classifies a profit as loss, positive, neutral or unknown by its sign.
 */
using Mobile.Domain.Trading.Positions;

namespace Mobile.Domain.Extensions
{
    public static class ProfitSignExtensions
    {
        public static ProfitSign ToProfitSign(this decimal profit)
        {
            // Any negative amount, however small, counts as a loss.
            if (profit < 0)
                return ProfitSign.Loss;
            // Exactly zero, e.g. 0.00m, is neutral rather than positive.
            return profit > 0 ? ProfitSign.Positive : ProfitSign.Neutral;
        }

        /// <summary>
        /// An unknown profit has an unknown sign.
        /// </summary>
        public static ProfitSign ToProfitSign(this decimal? profit)
        {
            return profit.HasValue ? profit.Value.ToProfitSign() : ProfitSign.Unknown;
        }
    }
}
