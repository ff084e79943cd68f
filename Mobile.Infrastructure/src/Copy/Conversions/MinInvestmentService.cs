/*
 * Works out the smallest amount a follower may invest in a strategy, expressed in the follower
 * account's currency. The amount is never below a fixed 100 USD floor. The public overload taking
 * a follower fetches its trader account and then delegates to the overload taking an account and a
 * strategy provider. Conversion rates come from IConversionRateService, and any missing rate makes
 * the result null.
 */
using System;
using System.Threading.Tasks;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.Copy.Conversions;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.CId.Account;
using Mobile.Infrastructure.Container;

namespace Mobile.Infrastructure.Copy.Conversions
{
    [Export(InstanceKind.Singleton, typeof(IMinInvestmentService))]
    public class MinInvestmentService : IMinInvestmentService
    {
        private readonly IConversionRateService _conversionRateService;

        private readonly IFactory<IFollower, IFollowerAccountProvider> _followerAccountProviderFactory;


        public MinInvestmentService(
            IConversionRateService conversionRateService,
            IFactory<IFollower, IFollowerAccountProvider> followerAccountProviderFactory)
        {
            _conversionRateService = conversionRateService;
            _followerAccountProviderFactory = followerAccountProviderFactory;
        }

        public async Task<decimal?> CalculateMinInvestment(
            IFollower follower,
            IPublicCancellationToken cancellationToken)
        {
            // The provider is disposed when the method exits, after the account has been read.
            using var accountProvider = _followerAccountProviderFactory.Create(follower);
            var traderAccount = await accountProvider.GetAsync(cancellationToken);
            var strategyProvider = follower.StrategyProvider;

            return await CalculateMinInvestment(traderAccount, strategyProvider, cancellationToken);
        }

        /// <summary>
        /// Floor for every result, converted into the account currency before comparison.
        /// </summary>
        private const decimal MinInvestmentInUsd = 100.0m;

        public async Task<decimal?> CalculateMinInvestment(
            ICIdTraderAccount traderAccount,
            IStrategyProvider strategyProvider,
            IPublicCancellationToken cancellationToken)
        {
            // A disabled provider or one without details has no minimum, which is reported as
            // null.
            if (strategyProvider.Status == StrategyProviderStatus.Disable || strategyProvider.Details == null)
            {
                return null;
            }

            var minInvestmentInUsd = strategyProvider.Details.MinInvestmentInUsd;
            var minInvestmentInAccountCurrency = strategyProvider.Details.MinInvestment;

            // Used only when no USD minimum is given. The provider's own minimum is converted into
            // the follower's currency.
            if (!minInvestmentInUsd.HasValue && minInvestmentInAccountCurrency.HasValue)
            {
                var conversionRate = await _conversionRateService.LoadConversionRateAsync(strategyProvider.ToConversionRateDepositInfo(), traderAccount.ToConversionRateDepositInfo(), cancellationToken);

                if (!conversionRate.HasValue)
                {
                    return null;
                }

                var conversionRateToUsd = await _conversionRateService.LoadConversionRateToUsdAsync(traderAccount.ToConversionRateDepositInfo(), cancellationToken);

                if (!conversionRateToUsd.HasValue)
                {
                    return null;
                }

                // Example: a provider minimum of 500 at rate 0.85 gives 425. The floor is 100 ×
                // 0.79 = 79. The result is 425.
                return Math.Max(conversionRate.Value * minInvestmentInAccountCurrency.Value, MinInvestmentInUsd * conversionRateToUsd.Value);
            }

            // A USD minimum takes precedence even if an account-currency minimum is also set.
            if (minInvestmentInUsd.HasValue)
            {
                var conversionRateToUsd = await _conversionRateService.LoadConversionRateToUsdAsync(traderAccount.ToConversionRateDepositInfo(), cancellationToken);

                if (!conversionRateToUsd.HasValue)
                {
                    return null;
                }

                // Example: a USD minimum of 50 is raised to the floor of 100, and at rate 0.79
                // gives 79.
                return Math.Max(MinInvestmentInUsd, minInvestmentInUsd.Value) * conversionRateToUsd.Value;
            }

            // Reached only when neither minimum is set.
            return null;
        }
    }
}
