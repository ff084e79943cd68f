/*
 * Builds the deposit information that a conversion-rate lookup needs, either from a trader account
 * or from a strategy provider's details. Both overloads pass deposit currency, plant, login and
 * environment in the same order.
 */
using Mobile.Domain.CId.Account;
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.Domain.Copy.Conversions
{
    public static class ConversionRateDepositInfoExtensions
    {
        /// <summary>
        /// The values are read straight off the account, so a null account throws
        /// NullReferenceException rather than giving null.
        /// </summary>
        public static ConversionRateDepositInfo ToConversionRateDepositInfo(this ICIdTraderAccount traderAccount)
        {
            return new ConversionRateDepositInfo(traderAccount.DepositCurrency, traderAccount.PlantId, traderAccount.TraderLogin, traderAccount.Environment);
        }

        /// <summary>Reads the provider's details, so the provider must have them.</summary>
        public static ConversionRateDepositInfo ToConversionRateDepositInfo(this IStrategyProvider strategyProvider)
        {
            // Details is read once into a local, so all four values come from the same details
            // object.
            var details = strategyProvider.Details;
            return new ConversionRateDepositInfo(details.DepositCurrency, details.PlantId, details.TraderLogin, details.Environment);
        }
    }
}
