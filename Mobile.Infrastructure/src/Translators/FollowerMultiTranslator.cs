/*
 * Translates a batch of follower messages into domain followers and attaches to each one the
 * strategy provider it copies. Providers are fetched once per distinct id, all at the same time,
 * before any follower is built. If any fetch reports failure, the whole batch yields null rather
 * than a partial list. Ids that the repository answers with null get a provider built by
 * ToDeletedStrategyProvider from the first follower naming that id, so every follower finds a
 * provider.
 */
using Core.Container.Attributes;
using Core.Protobuf.JavaMirror.Messages;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.Account;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.TryResult;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Translators
{
	using Followers = IEnumerable<IFollower>;

	[Export(InstanceKind.Singleton, "Copy", typeof(IFollowerMultiTranslator))]
	public class FollowerMultiTranslator : ReadyStatusWrapper, IFollowerMultiTranslator
	{
		private readonly IFilteredStrategyProviderRepository _filteredStrategyProviderRepository;
		private readonly IFollowerSingleTranslator _followerSingleTranslator;
		private readonly IStrategyProviderTranslator _strategyProviderTranslator;

		public FollowerMultiTranslator(IFollowerSingleTranslator followerSingleTranslator,
			ICopyAccountsRepository copyAccountsRepository,
			IFilteredStrategyProviderRepository filteredStrategyProviderRepository,
			IStrategyProviderTranslator strategyProviderTranslator)
			: base(copyAccountsRepository, filteredStrategyProviderRepository)
		{
			_followerSingleTranslator = followerSingleTranslator;
			_filteredStrategyProviderRepository = filteredStrategyProviderRepository;
			_strategyProviderTranslator = strategyProviderTranslator;
		}

		public async Task<Followers> ToDomainAsync(IEnumerable<ProtoJMFollower> protoFollowers, CancellationToken cancellationToken)
		{
			// The input is materialised once, so this method enumerates it a single time and
			// passes the same array to both the lookup and the translation.
			var protoFollowersToTranslate = protoFollowers.ToArray();
			var getStrategyProvidersResult = await GetStrategyProviders(protoFollowersToTranslate, cancellationToken);
			// Returning null rather than an empty list keeps a failed provider lookup
			// distinguishable from a batch that has no followers.
			return !getStrategyProvidersResult.IsSuccess
				? null
				: TranslateFollowers(protoFollowersToTranslate, getStrategyProvidersResult.Value);
		}

		private IEnumerable<IFollower> TranslateFollowers(IEnumerable<ProtoJMFollower> protoFollowers, IReadOnlyDictionary<long, IStrategyProvider> strategyProviderById)
		{
			var followers = new List<IFollower>();
			foreach (var protoFollower in protoFollowers)
			{
				// The indexer always finds a key, because GetStrategyProviders adds an entry for
				// every distinct requested id, including ids the repository did not return.
				var spDomain = strategyProviderById[protoFollower.StrategyProviderId];
				var follower = _followerSingleTranslator.ToDomain(protoFollower, spDomain);
				followers.Add(follower);
			}
			return followers.AsEnumerable();
		}

		private async Task<TryResult<Dictionary<long, IStrategyProvider>>> GetStrategyProviders(IEnumerable<ProtoJMFollower> protoFollowers, CancellationToken cancellationToken)
		{
			var protoJMFollowers = protoFollowers.ToArray();
			// Distinct keeps one request per provider; for example, five followers of the same
			// provider cause a single lookup.
			var uniqueStrategyProviderIds = protoJMFollowers.Select(f => f.StrategyProviderId).Distinct().ToArray();
			var strategyProviderResponseTasks = uniqueStrategyProviderIds
				.Select(id => _filteredStrategyProviderRepository.GetStrategyProviderOrNullAsync(id, cancellationToken));
			// WhenAll awaits all the lookups together, and if any task throws, the exception
			// surfaces here.
			var strategyProviderResponses = await Task.WhenAll(strategyProviderResponseTasks.ToArray());

			// One unsuccessful result fails the whole batch, even when the other lookups
			// succeeded.
			if (strategyProviderResponses.Any(r => !r.IsSuccess)) 
				return TryResult.Fail<Dictionary<long, IStrategyProvider>>();
				
			// A null value means the provider was not returned; such results are left out here and
			// filled in by the loop below.
			var strategyProviderById = strategyProviderResponses
				.Where(r => r.Value != null)
				.ToDictionary(r => r.Value.Id, r => r.Value);

			foreach (var strategyProviderId in uniqueStrategyProviderIds.Except(strategyProviderById.Keys))
			{
				// Any follower carrying this id would do as the source; the first one is taken.
				var protoStrategyProvider = protoJMFollowers.First(follower => follower.StrategyProviderId == strategyProviderId);
				var strategyProvider = _strategyProviderTranslator.ToDeletedStrategyProvider(protoStrategyProvider);
				strategyProviderById.Add(strategyProviderId, strategyProvider);
			}

			return strategyProviderById.ToTryResult();
		}
	}
}
