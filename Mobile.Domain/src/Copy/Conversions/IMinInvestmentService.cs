using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.StrategyProviders;
using System;
using System.Threading.Tasks;

namespace Mobile.Domain.Copy.Conversions
{
    public interface IMinInvestmentService
    {
        Task<decimal?> CalculateMinInvestment(IFollower follower, IPublicCancellationToken cancellationToken);

        /// <summary>Null for a disabled strategy, one without details, or when a conversion rate is missing.</summary>
        Task<decimal?> CalculateMinInvestment(ICIdTraderAccount traderAccount, IStrategyProvider strategyProvider, IPublicCancellationToken cancellationToken);
    }
}
