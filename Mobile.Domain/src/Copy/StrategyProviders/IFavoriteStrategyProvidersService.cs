using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;

namespace Mobile.Domain.Copy.StrategyProviders
{
    public interface IFavoriteStrategyProvidersService : IReadyStatusProvider
    {
        /// <summary>Adds the provider to favorites or removes it; returns whether the server accepted.</summary>
        Task<bool> ToggleIsFavorite(IStrategyProvider strategyProvider, IPublicCancellationToken cancellationToken);
    }
}
