/*
 * Toggles whether a strategy provider is a favorite by sending a mark or unmark request through
 * the communicator, and returns the server's success flag. The readiness base class receives the
 * same communicator.
 */
using System.Threading.Tasks;

using Core.Container.Attributes;
using Core.Protobuf.JavaMirror.Messages;
using Core.Tools.Cancellation;

using Mobile.Domain.Application.Ready;
using Mobile.Domain.Copy.StrategyProviders;

using Mobile.Domain.CId.Authentication;

namespace Mobile.Infrastructure.Copy.StrategyProviders;

[Export(typeof(IFavoriteStrategyProvidersService))]
public sealed class FavoriteStrategyProvidersService : ReadyStatusWrapper, IFavoriteStrategyProvidersService
{
	private readonly ICIdCommunicator _cIdCommunicator;

	public FavoriteStrategyProvidersService(ICIdCommunicator cIdCommunicator) : base(cIdCommunicator)
	{
		_cIdCommunicator = cIdCommunicator;
	}

	public Task<bool> ToggleIsFavorite(
		IStrategyProvider strategyProvider, IPublicCancellationToken cancellationToken)
	{
		// When IsFavorite is false, a mark request is sent; any other value takes the unmark path.
		if (strategyProvider.IsFavorite == false)
		{
			return AddToFavorites(strategyProvider.Id, cancellationToken);
		}

		return RemoveFromFavorites(strategyProvider.Id, cancellationToken);
	}

	private async Task<bool> RemoveFromFavorites(
		long strategyProviderId, IPublicCancellationToken cancellationToken)
	{
		var response = await _cIdCommunicator.SendRequestAsTask<ProtoJMUnmarkFavoriteStrategyProviderRes>(
			new ProtoJMUnmarkFavoriteStrategyProviderReq
			{
				StrategyProviderId = strategyProviderId
			}, cancellationToken);

		// The result is only the response's Succeed field; the provider's IsFavorite is not
		// updated here.
		return response.Succeed;
	}

	private async Task<bool> AddToFavorites(
		long strategyProviderId, IPublicCancellationToken cancellationToken)
	{
		var response =	await _cIdCommunicator.SendRequestAsTask<ProtoJMMarkFavoriteStrategyProviderRes>(
			new ProtoJMMarkFavoriteStrategyProviderReq
			{
				StrategyProviderId = strategyProviderId
			}, cancellationToken);

		// The provider's Id and the caller's cancellation token are passed straight into the
		// request.
		return response.Succeed;
	}
}
