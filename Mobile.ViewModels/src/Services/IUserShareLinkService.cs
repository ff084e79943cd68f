/*
 * Builds and shares links for the platform, a strategy provider, a shared chart or an algo, with
 * readiness from the inherited ready-status contract.
 */
using System.Threading.Tasks;

using Mobile.Domain.Application.Ready;
using Mobile.Domain.Automate;
using Mobile.Domain.Chart.SharedCharts;
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.ViewModels.Services
{
    public interface IUserShareLinkService : IReadyStatusProvider
    {
        string GetPlatformUrl();

        string GetStrategyUrl(IStrategyProvider strategyProvider);

        string GetSharedChartUrl(ISharedChart sharedChart);

        string GetAutomateUrl(AlgoInfo algoInfo);

        /// <summary>
        /// Each Get*Url method has a matching async Share method that takes the same argument.
        /// </summary>
        Task SharePlatform();

        Task ShareStrategy(IStrategyProvider strategyProvider);

        Task ShareSharedChart(ISharedChart sharedChart);

        Task ShareAutomate(AlgoInfo algoInfo);
    }
}
