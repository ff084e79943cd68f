/*
 * Stores watchlists and their order records as hub cloud objects over the CId communicator. Every
 * public call builds a request with one of two request creators, which are made once in the
 * constructor. It sends the request through Send or Remove and maps the reply into a ServerResult.
 * Searches go through a list translator, while creates and updates go through the CRUD translator,
 * which yields the new object version. Searches are scoped by the filters the search filters
 * provider gives for a broker name, and no state is kept between calls beyond the injected
 * collaborators.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Protobuf.CId.Messages;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.CId.Watchlist;
using Mobile.Domain.Connection.Promises;
using Mobile.Domain.Promises;
using Mobile.Infrastructure.Server.Connection.CId.HubCloudRequestCreator;
using Mobile.Infrastructure.Server.Connection.CId.Translators;

namespace Mobile.Infrastructure.Server.Connection.CId.Watchlist
{
    /// <summary>
    /// Keeps watchlists and their order as hub cloud objects through the CId connection; the
    /// lists of a broker are found by a search on its name. Ready with the connection.
    /// </summary>
    public sealed class CloudWatchlistService : ReadyStatusWrapper, ICloudWatchlistService
    {
        private readonly ICIdCommunicator _cIdCommunicator;
        private readonly ICIdCloudRequestCreator<CIdCloudWatchlist> _watchlistRequestCreator;
        private readonly ICIdCloudRequestCreator<CIdCloudWatchlistOrder> _orderRequestCreator;
        private readonly ICloudWatchlistSearchFiltersProvider _searchFiltersProvider;
        private readonly IWatchlistSearchResponseToDomainTranslator _watchlistTranslator;
        private readonly IWatchlistSearchOrderResponseToDomainTranslator _orderTranslator;
        private readonly ICIdCloudCrudTranslator _crudTranslator;

        public CloudWatchlistService(ICIdCommunicator cIdCommunicator,
            ICIdCloudRequestCreatorFactory<CIdCloudWatchlist> watchlistRequestCreatorFactory,
            ICIdCloudRequestCreatorFactory<CIdCloudWatchlistOrder> orderRequestCreatorFactory,
            ICloudWatchlistSearchFiltersProvider searchFiltersProvider,
            IWatchlistSearchResponseToDomainTranslator watchlistTranslator,
            IWatchlistSearchOrderResponseToDomainTranslator orderTranslator,
            ICIdCloudCrudTranslator crudTranslator)
            : base(cIdCommunicator)
        {
            _cIdCommunicator = cIdCommunicator;
            // Each factory is asked once here, so the same creator serves every later request of
            // its kind for the life of the service.
            _watchlistRequestCreator = watchlistRequestCreatorFactory.Create();
            _orderRequestCreator = orderRequestCreatorFactory.Create();
            _searchFiltersProvider = searchFiltersProvider;
            _watchlistTranslator = watchlistTranslator;
            _orderTranslator = orderTranslator;
            _crudTranslator = crudTranslator;
        }

        public IPromise<ServerResult<IList<CIdCloudWatchlistOrder>>> GetAllWatchListsOrder(string immutableSimplifiedBrokerName)
        {
            // Unlike the list search, the order translator also receives the broker name, so the
            // translated orders are tied to the broker that was searched.
            return Send<ProtoHubCloudSearchRes, IList<CIdCloudWatchlistOrder>>(
                _orderRequestCreator.Search(Filters(immutableSimplifiedBrokerName)),
                response => _orderTranslator.ToDomain(response, immutableSimplifiedBrokerName));
        }

        public IPromise<ServerResult<IList<CIdCloudWatchlist>>> GetAllWatchLists(string immutableSimplifiedBrokerName)
        {
            // The method group is passed as the translate function; it runs only when the search
            // succeeded with a ProtoHubCloudSearchRes.
            return Send<ProtoHubCloudSearchRes, IList<CIdCloudWatchlist>>(
                _watchlistRequestCreator.Search(Filters(immutableSimplifiedBrokerName)), _watchlistTranslator.ToDomain);
        }

        public IPromise<ServerResult<CIdCloudObjectVersion>> CreateWatchList(CIdCloudWatchlist watchlist)
        {
            return Send<ProtoHubCloudCreateRes, CIdCloudObjectVersion>(_watchlistRequestCreator.Create(watchlist), _crudTranslator.ToDomain);
        }

        public IPromise<ServerResult<CIdCloudObjectVersion>> CreateWatchListOrder(CIdCloudWatchlistOrder watchlistOrder)
        {
            return Send<ProtoHubCloudCreateRes, CIdCloudObjectVersion>(_orderRequestCreator.Create(watchlistOrder), _crudTranslator.ToDomain);
        }

        public IPromise<ServerResult<CIdCloudObjectVersion>> UpdateWatchList(CIdCloudWatchlist watchlist)
        {
            return Send<ProtoHubCloudUpdateRes, CIdCloudObjectVersion>(_watchlistRequestCreator.Update(watchlist), _crudTranslator.ToDomain);
        }

        public IPromise<ServerResult<CIdCloudObjectVersion>> UpdateWatchListOrder(CIdCloudWatchlistOrder watchlistOrder)
        {
            return Send<ProtoHubCloudUpdateRes, CIdCloudObjectVersion>(_orderRequestCreator.Update(watchlistOrder), _crudTranslator.ToDomain);
        }

        public IPromise<ServerResult> RemoveWatchListOrder(CIdCloudObject watchlistOrder)
        {
            // Remove results carry no payload, so removals go through Remove instead of Send and
            // no response type is checked.
            return Remove(_orderRequestCreator.Remove(watchlistOrder));
        }

        public IPromise<ServerResult> RemoveWatchList(CIdCloudObject watchlist)
        {
            return Remove(_watchlistRequestCreator.Remove(watchlist));
        }

        private IEnumerable<ProtoHubCloudFilter> Filters(string immutableSimplifiedBrokerName)
        {
            // The provider's key/value pairs become proto filters; ToArray fixes them when the
            // request is built, instead of re-running the projection each time the sequence is
            // enumerated.
            return _searchFiltersProvider.SearchByBrokerName(immutableSimplifiedBrokerName)
                .Select(item => new ProtoHubCloudFilter { Key = item.Key, Value = item.Value }).ToArray();
        }

        private IPromise<ServerResult<TResult>> Send<TResponse, TResult>(object request, Func<TResponse, TResult> translate)
            where TResponse : class
        {
            // Success needs both a succeeded result and a response of the expected type. For
            // example, a succeeded result whose response is not a ProtoHubCloudSearchRes yields a
            // failed ServerResult carrying result.Error and the default value, and translate is
            // never called.
            return _cIdCommunicator.SendRequestAsPromise(request).ConvertResult(result =>
                result.Succeed && result.Response is TResponse response
                    ? new ServerResult<TResult>(true, null, translate(response))
                    : new ServerResult<TResult>(false, result.Error, default(TResult)));
        }

        private IPromise<ServerResult> Remove(object request)
        {
            // Succeed and Error pass straight through, and the response object is ignored.
            return _cIdCommunicator.SendRequestAsPromise(request).ConvertResult(result => new ServerResult(result.Succeed, result.Error));
        }
    }
}
