/*
 * Stores favorite strategy provider ids by pairing a get request, whose Response is the only
 * cache, with a put request that writes the whole list. The read members answer from that Response
 * without touching the network. A change reads the ids held now, has the mapper merge them with
 * the caller's input, and puts the result. Once the put calls back, it reloads through the get
 * request, which then runs the caller's callback. Errors from the put are translated case by case
 * into the add or remove error enums.
 */
using System;
using System.Collections.Generic;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Infrastructure.Api.Copy.StrategyProviders.Favorite;
using Mobile.Infrastructure.Api.SendOrder;
using Mobile.Infrastructure.Copy.StrategyProviders.Mapping;

namespace Mobile.Infrastructure.Copy.StrategyProviders
{
    /// <summary>
    /// Keeps no list of its own; all state sits in the get request's Response.
    /// </summary>
    public class FavoriteStrategyProvidersService : IFavoriteStrategyProvidersService
    {
        /// <summary>
        /// Holds the ids that every read uses, refreshed by Reload and by the reload after each
        /// put.
        /// </summary>
        private readonly IFavoriteStrategyProvidersIdsListGetApi _favoriteStrategyProvidersIdsListGetApi;

        private readonly IFavoriteStrategyProvidersIdsListPutApi _favoriteStrategyProvidersIdsListPutApi;

        /// <summary>
        /// Builds the put input from the caller's input and the ids held now.
        /// </summary>
        private readonly IFavoriteStrategyProvidersMapper _mapper;

        public FavoriteStrategyProvidersService
            (IFavoriteStrategyProvidersIdsListGetApi favoriteStrategyProvidersIdsListGetApi
            , IFavoriteStrategyProvidersIdsListPutApi favoriteStrategyProvidersIdsListPutApi
            , IFavoriteStrategyProvidersMapper mapper)
        {
            _favoriteStrategyProvidersIdsListGetApi = favoriteStrategyProvidersIdsListGetApi;

            _favoriteStrategyProvidersIdsListPutApi = favoriteStrategyProvidersIdsListPutApi;

            _mapper = mapper;
        }

        /// <summary>
        /// Forwards to the get request, passing the caller's callback and onError as they are.
        /// </summary>
        public void ReloadFavoriteStrategyProvidersIdsList(ExecutionContext context, Action callback, Action<ReloadFavoriteStrategyProvidersError> onError) =>
            _favoriteStrategyProvidersIdsListGetApi.ExecuteRequest(context, callback, onError);

        /// <summary>
        /// Count of the ids held now, as long; no request is made.
        /// </summary>
        public long GetCountOfFavoriteStrategyProviders() =>
            _favoriteStrategyProvidersIdsListGetApi.Response.Result.ProviderIds.Count;

        public void RemoveFavoriteStrategyProvidersIdsList
            (in PutFavoriteStrategyProvidersIdsListInput removeInput, ExecutionContext context
            , Action callback
            , Action<RemoveFavoriteStrategyProvidersError> onError)
        {
            // These ids come from the last completed get, so the mapper removes from that list.
            var ids = _favoriteStrategyProvidersIdsListGetApi.Response.Result.ProviderIds;

            var apiInput = _mapper.MapRemoveInput(removeInput, ids);

            // Chained after the put so the cached ids are refreshed before the caller is told. The
            // empty handler drops reload errors, so onError only ever carries put errors.
            void OnCallback() => _favoriteStrategyProvidersIdsListGetApi.ExecuteRequest(context, callback, e => { });

            _favoriteStrategyProvidersIdsListPutApi.ExecuteRequest(apiInput, context, OnCallback, e =>
            {
                // Translates each put error to the removal error of the same name; for None, or a
                // value not listed, onError is not called.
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

        public void AddFavoriteStrategyProvidersIdsList
            (in PutFavoriteStrategyProvidersIdsListInput addInput, ExecutionContext context, Action callback, Action<AddFavoriteStrategyProvidersError> onError)
        {
            // Same source as removal: the ids from the last get.
            var ids = _favoriteStrategyProvidersIdsListGetApi.Response.Result.ProviderIds;

            var apiInput = _mapper.MapAddInput(addInput, ids);

            // The caller's callback waits for this reload, not only for the put.
            void OnCallback() => _favoriteStrategyProvidersIdsListGetApi.ExecuteRequest(context, callback, e => { });

            _favoriteStrategyProvidersIdsListPutApi.ExecuteRequest(apiInput, context, OnCallback, e =>
            {
                // Same one-to-one translation as in removal, here into
                // AddFavoriteStrategyProvidersError.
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

        public bool CheckContainsFavoriteStrategyProviderId(long id)
        {
            // Looks the id up in the ids held now; no request is made.
            var ids = _favoriteStrategyProvidersIdsListGetApi.Response.Result.ProviderIds;

            return ids.Contains(id);
        }

        /// <summary>
        /// Returns the current Response's ProviderIds typed as IReadOnlyList&lt;long&gt;.
        /// </summary>
        public IReadOnlyList<long> GetIdsList() => _favoriteStrategyProvidersIdsListGetApi.Response.Result.ProviderIds;
    }
}
