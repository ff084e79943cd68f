using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Copy.Roi;

namespace Mobile.Domain.Copy.StrategyProviders.Equity
{
    public interface IStrategyProviderFinancialHistoryRequestService : IReadyStatusProvider
    {
        /// <summary>The provider's equity and balance points over the period; null when there is no result.</summary>
        Task<Domain.Copy.Equity.Equity[]> LoadFinancialHistoryAsync(IStrategyProvider strategyProvider, StrategyRoiPeriod strategyRoiPeriod, IPublicCancellationToken cancellationToken);
    }
}
