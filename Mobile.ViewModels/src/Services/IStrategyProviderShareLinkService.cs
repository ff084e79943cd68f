/*
 * Shares a strategy provider asynchronously, taking the domain object rather than a link.
 */
using System.Threading.Tasks;

using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.ViewModels.Services
{
    public interface IStrategyProviderShareLinkService
    {
        Task Share(IStrategyProvider strategyProvider);
    }
}
