using Mobile.Domain.Trading.Positions;

namespace Mobile.Domain.Extensions
{
    public static class PositionExtensions
    {
        /// <summary>
        /// Null while the position's exchanger has no rate from its quote asset to the deposit asset.
        /// </summary>
        public static decimal? GetQuoteToDepositConversionRate(this IPosition position)
        {
            var deferExchanger = position.DeferExchanger;
            return deferExchanger != null && deferExchanger.CanExchange ? deferExchanger.ExchangeRate : null;
        }
    }
}
