/*
 * Keeps the user's list of favorite strategy provider ids behind two request objects: a get
 * request, whose current Response holds the ids, and a put request, which sends a changed list.
 * Count, membership and GetIdsList all read that Response and make no request themselves. Add and
 * remove take the ids held there and let the mapper build the put input from them and the caller's
 * input. Once the put calls back, they start a fresh get and hand it the caller's callback, so the
 * caller hears back after the list is reloaded. Put errors are translated into each method's own
 * error enum.
 */
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Infrastructure.Api.Copy.StrategyProviders.Favorite;
using Mobile.Infrastructure.Api.SendOrder;
using Mobile.Infrastructure.Copy.StrategyProviders.Mapping;
using System;
using System.Collections.Generic;

namespace Mobile.Infrastructure.Copy.StrategyProviders
{
    /// <summary>
    /// Add and remove both need the get request's Response to hold ids already, because the mapper
    /// builds the new list from them.
    /// </summary>
    public class FavoriteStrategyProvidersService : IFavoriteStrategyProvidersService
    {
        /// <summary>
        /// Every read goes through this request's Response, and the reload after each put runs
        /// through it as well.
        /// </summary>
        private readonly IFavoriteStrategyProvidersIdsListGetApi _favoriteStrategyProvidersIdsListGetApi;

        /// <summary>
        /// Used only to send the list that the mapper produced.
        /// </summary>
        private readonly IFavoriteStrategyProvidersIdsListPutApi _favoriteStrategyProvidersIdsListPutApi;

        private readonly IFavoriteStrategyProvidersMapper _mapper;

        public FavoriteStrategyProvidersService(
            IFavoriteStrategyProvidersIdsListGetApi favoriteStrategyProvidersIdsListGetApi
            , IFavoriteStrategyProvidersIdsListPutApi favoriteStrategyProvidersIdsListPutApi
            , IFavoriteStrategyProvidersMapper mapper)
        {
            _favoriteStrategyProvidersIdsListGetApi = favoriteStrategyProvidersIdsListGetApi;
            _favoriteStrategyProvidersIdsListPutApi = favoriteStrategyProvidersIdsListPutApi;
            _mapper = mapper;
        }

        /// <summary>
        /// Passes everything straight to the get request, so onError receives the get request's own
        /// error values unchanged.
        /// </summary>
        public void ReloadFavoriteStrategyProvidersIdsList(ExecutionContext context, Action callback, Action<ReloadFavoriteStrategyProvidersError> onError)
        {
            _favoriteStrategyProvidersIdsListGetApi.ExecuteRequest(context, callback, onError);
        }

        /// <summary>
        /// Count of the ids in the current Response, widened from the list's count to long; no
        /// request is made.
        /// </summary>
        public long GetCountOfFavoriteStrategyProviders()
        {
            return _favoriteStrategyProvidersIdsListGetApi.Response.Result.ProviderIds.Count;
        }

        public void RemoveFavoriteStrategyProvidersIdsList(in PutFavoriteStrategyProvidersIdsListInput removeInput, ExecutionContext context, Action callback, Action<RemoveFavoriteStrategyProvidersError> onError)
        {
            // The removal is computed against the ids of the last get, not against a list fetched
            // now.
            var ids = _favoriteStrategyProvidersIdsListGetApi.Response.Result.ProviderIds;

            var apiInput = _mapper.MapRemoveInput(removeInput, ids);

            // Runs once the put has called back: it reloads the ids so that later reads see the
            // server's list, and only then does the caller's callback run. Its error handler is
            // empty, so only put errors ever reach onError.
            void onCallback()
            {
                _favoriteStrategyProvidersIdsListGetApi.ExecuteRequest(context, callback, e =>
                {
                });
            }

            _favoriteStrategyProvidersIdsListPutApi.ExecuteRequest(apiInput, context, onCallback, e =>
            {
                // Each put error has a removal error of the same name. None calls nothing, and any
                // value not listed here also calls nothing.
                switch (e)
                {
                    case FavoriteStrategyProvidersPutError.None:
                        break;
                    case FavoriteStrategyProvidersPutError.NetworkFailure:
                        onError(RemoveFavoriteStrategyProvidersError.NetworkFailure);
                        break;
                    case FavoriteStrategyProvidersPutError.Timeout:
                        onError(RemoveFavoriteStrategyProvidersError.Timeout);
                        break;
                    case FavoriteStrategyProvidersPutError.Disposed:
                        onError(RemoveFavoriteStrategyProvidersError.Disposed);
                        break;
                }
            });
        }

        public void AddFavoriteStrategyProvidersIdsList(in PutFavoriteStrategyProvidersIdsListInput addInput, ExecutionContext context, Action callback, Action<AddFavoriteStrategyProvidersError> onError)
        {
            // Same flow as removal, but MapAddInput combines addInput with the ids held now.
            var ids = _favoriteStrategyProvidersIdsListGetApi.Response.Result.ProviderIds;

            var apiInput = _mapper.MapAddInput(addInput, ids);

            // As with removal, the caller's callback is handed to the reload rather than to the
            // put, so it runs after the new ids arrive.
            void onCallback()
            {
                _favoriteStrategyProvidersIdsListGetApi.ExecuteRequest(context, callback, e =>
                {
                });
            }

            _favoriteStrategyProvidersIdsListPutApi.ExecuteRequest(apiInput, context, onCallback, e =>
            {
                // Each put error maps to the add error of the same name; None leads to no call.
                switch (e)
                {
                    case FavoriteStrategyProvidersPutError.None:
                        break;
                    case FavoriteStrategyProvidersPutError.NetworkFailure:
                        onError(AddFavoriteStrategyProvidersError.NetworkFailure);
                        break;
                    case FavoriteStrategyProvidersPutError.Timeout:
                        onError(AddFavoriteStrategyProvidersError.Timeout);
                        break;
                    case FavoriteStrategyProvidersPutError.Disposed:
                        onError(AddFavoriteStrategyProvidersError.Disposed);
                        break;
                }
            });
        }

        /// <summary>
        /// Membership test on the ids of the get request's current Response.
        /// </summary>
        public bool CheckContainsFavoriteStrategyProviderId(long id)
        {
            var ids = _favoriteStrategyProvidersIdsListGetApi.Response.Result.ProviderIds;

            return ids.Contains(id);
        }

        /// <summary>
        /// Returns the ProviderIds of the current Response as a read-only list without making a
        /// request.
        /// </summary>
        public IReadOnlyList<long> GetIdsList()
        {
            return _favoriteStrategyProvidersIdsListGetApi.Response.Result.ProviderIds;
        }
    }
}
