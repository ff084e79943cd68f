/*
 * Every public load goes through SendAsync. It waits for CId, sends the request, and turns
 * cancellation or failure into null. The callers turn null into a failed TryResult and translate
 * the protos into domain providers. The filtered search sends the filter enums as ints plus the
 * current broker's simplified name. The sponsor search sends the logged-in user's id with a fixed
 * page. The class declares no abstract members; derived loaders set IsReady and may override
 * Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Core.Protobuf.JavaMirror.Messages;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection;
using Mobile.Domain.Connection.Tasks;
using Mobile.Domain.Copy.Followers.Account;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Copy.StrategyProviders.Filter;
using Mobile.Domain.Extensions;
using Mobile.Domain.Parameters;
using Mobile.Domain.Time;
using Mobile.Domain.TryResult;
using Mobile.Infrastructure.Copy.StrategyProviders;
using Mobile.Infrastructure.Translators;

namespace Mobile.Infrastructure.Repositories.Copy.StrategyProviders
{
    /// <summary>
    /// Loads strategy providers from CId: one by id, a filtered page of the current broker's
    /// providers, the user's favourites, and the logged-in user's own providers (for sponsors).
    /// A failed or cancelled request gives a failed TryResult. Derived loaders decide IsReady.
    /// </summary>
    public abstract class StrategyProviderLoader : ReadyStatusProviderBase, IStrategyProviderLoader
    {
        /// <summary>
        /// The sponsor search always asks for the first 100 providers (skip 0) and never pages
        /// further.
        /// </summary>
        private const int SponsorStrategyProvidersLimit = 100;
        private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
        private readonly ICIdCommunicator _cIdCommunicator;
        private readonly ICIdLoggedInUserService _cIdLoggedInUserService;
        private readonly IStrategyProvidersSearchTypeToProtoTypeConverter _searchTypeConverter;
        private readonly IStrategyProviderTranslator _strategyProviderTranslator;

        protected StrategyProviderLoader(ICIdCommunicator cIdCommunicator,
            IStrategyProviderTranslator strategyProviderTranslator,
            ITimeService timeService,
            IBrokerConfigurationRepository brokerConfigurationRepository,
            IStrategyProvidersSearchTypeToProtoTypeConverter strategyProvidersSearchTypeToProtoTypeConverter,
            ICIdLoggedInUserService cIdLoggedInUserService,
            ICopyAccountsRepository copyAccountsRepository)
        {
            _cIdCommunicator = cIdCommunicator;
            _strategyProviderTranslator = strategyProviderTranslator;
            _brokerConfigurationRepository = brokerConfigurationRepository;
            _searchTypeConverter = strategyProvidersSearchTypeToProtoTypeConverter;
            _cIdLoggedInUserService = cIdLoggedInUserService;
        }

        public async Task<TryResult<IStrategyProvider>> LoadAsync(long strategyProviderId, CancellationToken cancellationToken)
        {
            var result = await SendAsync<ProtoJMGetStrategyProviderRes>(
                new ProtoJMGetStrategyProviderReq { StrategyProviderId = strategyProviderId }, cancellationToken);

            // A failed request and a response without a provider both give a failed TryResult.
            if (result?.Response?.StrategyProvider == null)
                return TryResult.Fail<IStrategyProvider>();

            return TryResult.From<IStrategyProvider>(_strategyProviderTranslator.ToDomain(result.Response.StrategyProvider));
        }

        public async Task<TryResult<IReadOnlyCollection<IStrategyProvider>>> LoadFilteredAsync(IStrategyProvidersFilterSettings filterSettings,
            int skip, int limit, CancellationToken cancellationToken)
        {
            // Skip and limit pass straight through. Each filter enum is sent as its numeric value,
            // so the enum numbering is what the server receives.
            var request = new ProtoJMStrategyProviderSearchReq
            {
                Skip = skip,
                Limit = limit,
                SortingType = _searchTypeConverter.GetProtoType(filterSettings.SortingType),
                SearchText = filterSettings.SearchText,
                BrokerName = _brokerConfigurationRepository.CurrentBrokerConfiguration?.ImmutableSimplifiedName,
                AccountType = (int)filterSettings.AccountType,
                Age = (int)filterSettings.Age,
                Roi = (int)filterSettings.Roi,
                RoiPeriod = (int)filterSettings.RoiPeriod,
                FollowersAmount = (int)filterSettings.FollowersAmount,
                FundsInManagement = (int)filterSettings.FundsInManagement
            };

            var result = await SendAsync<ProtoJMStrategyProviderSearchRes>(request, cancellationToken);
            // A missing response or list fails, while an empty list succeeds with an empty
            // collection.
            return Translate(result?.Response?.StrategyProvider);
        }

        public async Task<TryResult<IReadOnlyCollection<IStrategyProvider>>> LoadFavoritesAsync(CancellationToken cancellationToken)
        {
            var result = await SendAsync<ProtoJMFavoriteStrategyProviderListRes>(new ProtoJMFavoriteStrategyProviderListReq(), cancellationToken);
            return Translate(result?.Response?.StrategyProvider);
        }

        public async Task<TryResult<IReadOnlyCollection<IStrategyProvider>>> LoadForSponsorAsync(CancellationToken cancellationToken)
        {
            // Without a logged-in user the method fails before waiting for the communicator or
            // sending anything.
            var loggedInUser = _cIdLoggedInUserService.LoggedInUser;
            if (loggedInUser == null)
                return TryResult.Fail<IReadOnlyCollection<IStrategyProvider>>();

            var request = new ProtoJMStrategyProviderSearchReq
            {
                UserId = loggedInUser.UserId,
                Skip = 0,
                Limit = SponsorStrategyProvidersLimit
            };

            var result = await SendAsync<ProtoJMStrategyProviderSearchRes>(request, cancellationToken);
            return Translate(result?.Response?.StrategyProvider);
        }

        /// <summary>
        /// Empty, so derived loaders can override it to release their own resources.
        /// </summary>
        public virtual void Dispose()
        {
        }

        /// <summary>
        /// Waits for the communicator first. Null when cancelled or when the request failed.
        /// </summary>
        private async Task<RequestResult<TResponse>> SendAsync<TResponse>(object request, CancellationToken cancellationToken)
            where TResponse : class
        {
            try
            {
                await _cIdCommunicator.ReadyAsync(cancellationToken);
                var result = await _cIdCommunicator.SendRequestAsTask<TResponse>(request, cancellationToken);
                // The token is checked again after the request, so a cancellation that arrives
                // just as the response comes in still gives null.
                return cancellationToken.IsCancellationRequested || result?.Succeed != true ? null : result;
            }
            catch (OperationCanceledException)
            {
                return null;
            }
        }

        private TryResult<IReadOnlyCollection<IStrategyProvider>> Translate(IEnumerable<ProtoJMStrategyProvider> strategyProviders)
        {
            if (strategyProviders == null)
                return TryResult.Fail<IReadOnlyCollection<IStrategyProvider>>();

            // Each proto is translated on its own, in the same order. ToList builds the collection
            // once, so the TryResult holds a fixed list.
            IReadOnlyCollection<IStrategyProvider> result = strategyProviders
                .Select(proto => (IStrategyProvider)_strategyProviderTranslator.ToDomain(proto))
                .ToList();
            return TryResult.From(result);
        }
    }
}
