/*
 * Fetches currency conversion rates from the server through the communicator. Each rate is
 * computed as two legs through USD. LoadConversionRateAsync multiplies a source-to-USD rate by a
 * USD-to-target rate. LoadConversionRateToUsdAsync returns just the USD-to-target leg, despite its
 * name. A failed request is logged and becomes null rather than an exception.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Protobuf.JavaMirror.Messages;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Domain.Copy.Conversions;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection.Tasks;
using Mobile.Domain.Extensions;
using Mobile.Infrastructure.Container;

namespace Mobile.Infrastructure.Copy.Conversions
{
    [Export(InstanceKind.Singleton, typeof(IConversionRateService))]
    public class ConversionRateService : IConversionRateService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ConversionRateService));
        private readonly ICIdCommunicator _cIdCommunicator;

        public ConversionRateService(ICIdCommunicator cIdCommunicator)
        {
            _cIdCommunicator = cIdCommunicator;
        }

        /// <summary>
        /// Example: EUR to GBP, with EUR→USD 1.08 and USD→GBP 0.79, gives 1.08 × 0.79 = 0.8532.
        /// </summary>
        public async Task<decimal?> LoadConversionRateAsync(
            ConversionRateDepositInfo from,
            ConversionRateDepositInfo to,
            IPublicCancellationToken cancellationToken)
        {
            // Waits for the communicator even when the currencies match, so cancellation or a
            // connection wait still applies to the shortcut below.
            await _cIdCommunicator.ReadyAsync(cancellationToken);

            if (from.Currency == to.Currency)
                return 1.0m;

            // Both requests start before either is awaited, so the two round trips run
            // concurrently.
            var fromConversionRateTask = GetConversionRateFromDepositCurrencyToUsd(from, cancellationToken);
            var toConversionRateTask = GetConversionRateFromUsdToDepositCurrency(to, cancellationToken);

            var providerToUsdRate = await fromConversionRateTask;
            var usdToAccountRate = await toConversionRateTask;

            // Multiplying nullable decimals gives null when either leg failed, so one failure
            // voids the whole rate.
            return providerToUsdRate * usdToAccountRate;
        }

        /// <summary>
        /// Returns the rate for USD→deposit currency, which callers multiply by USD amounts.
        /// </summary>
        public async Task<decimal?> LoadConversionRateToUsdAsync(
            ConversionRateDepositInfo to,
            IPublicCancellationToken cancellationToken)
        {
            await _cIdCommunicator.ReadyAsync(cancellationToken);
            return await GetConversionRateFromUsdToDepositCurrency(to, cancellationToken);
        }

        /// <summary>
        /// Each leg is sent with its own deposit's plant, login and environment. The source leg
        /// uses the source account's context and the target leg uses the target account's.
        /// </summary>
        private Task<decimal?> GetConversionRateFromDepositCurrencyToUsd(
            ConversionRateDepositInfo depositInfo,
            IPublicCancellationToken cancellationToken)
            => GetConversionRate(
                depositInfo.Currency,
                "USD",
                depositInfo.PlantId,
                depositInfo.TraderLogin,
                depositInfo.Environment,
                cancellationToken);

        private Task<decimal?> GetConversionRateFromUsdToDepositCurrency(
            ConversionRateDepositInfo depositInfo,
            IPublicCancellationToken cancellationToken)
            => GetConversionRate(
                "USD",
                depositInfo.Currency,
                depositInfo.PlantId,
                depositInfo.TraderLogin,
                depositInfo.Environment,
                cancellationToken);

        private async Task<decimal?> GetConversionRate(
            string fromAsset,
            string toAsset,
            string plantId,
            long traderLogin,
            string environment,
            IPublicCancellationToken cancellationToken)
        {
            // Skips the server call for a USD deposit, where this leg is the identity rate.
            if (fromAsset == toAsset)
                return 1.0m;
            var request = new ProtoJMGetConversionRateReq { FromAsset = fromAsset, ToAsset = toAsset, PlantId = plantId, TraderLogin = traderLogin, Environment = environment };
            var response = await _cIdCommunicator.SendRequestAsTask<ProtoJMGetConversionRateRes>(request, cancellationToken);
            // Any unsuccessful response gives null, and callers treat that as "rate unknown".
            if (!response.Succeed)
            {
                _logger.Warn($"CopyCommunicator returns {response.Error} during getting conversion rate");
                return null;
            }
            return response.Response.Rate.ToDecimal();
        }

    }
}
