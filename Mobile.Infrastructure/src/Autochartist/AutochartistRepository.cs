/*
 * Serves loader results per symbol alias through a time-limited cache, returning a promise that is
 * either already completed from the cache or completed when the loader finishes. Readiness follows
 * the loader through the base wrapper, and GetAsync throws when it is not ready. Only non-empty
 * results are cached, stamped with local time.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Autochartist;
using Mobile.Domain.Extensions;
using Mobile.Domain.Promises;
using Mobile.Domain.Time;

namespace Mobile.Infrastructure.Autochartist
{
	[Export(InstanceKind.Singleton, typeof(IAutochartistRepository))]
	public class AutochartistRepository : ReadyStatusWrapper, IAutochartistRepository
	{
		private readonly Dictionary<string, AutochartistCacheItem> _autochartistsCacheByAsset = new Dictionary<string, AutochartistCacheItem>();
		private readonly IAutochartistLoader _autochartistLoader;
		private readonly ILocalTimeService _localTimeService;

		public AutochartistRepository(IAutochartistLoader autochartistLoader, ILocalTimeService localTimeService)
			: base(autochartistLoader)
		{
			_autochartistLoader = autochartistLoader;
			_localTimeService = localTimeService;
		}

		public Promise<LoadingAutochartistResult> GetAsync(string symbolAlias, string brokerName, IPublicCancellationToken cancellationToken)
		{
			this.ThrowInvalidOperationExceptionIfNotReady(nameof(AutochartistRepository));

			var cachedAutochartist = new List<IAutochartist>();
			// A cache hit returns an already completed promise with success true, and the loader
			// is not called.
			if (GetFromCacheIfPossible(symbolAlias, cachedAutochartist))
			{
				return new Promise<LoadingAutochartistResult>(new LoadingAutochartistResult(true, cachedAutochartist.ToArray()));
			}

			var fetchingPromise = new Promise<LoadingAutochartistResult>(cancellationToken);
			// brokerName only reaches the loader; the cache key is the symbol alias alone, so the
			// same alias with another broker gets the cached data.
			_autochartistLoader.LoadAsync(symbolAlias, brokerName, cancellationToken)
				.OnCompleted(newsResult =>
				{
					var autochartists = newsResult.Autochartists;
					// Empty results are not cached, so a later call for the same alias asks the
					// loader again.
					if (autochartists.Any())
					{
						AddToCache(symbolAlias, autochartists);
					}

					fetchingPromise.RaiseCompleted(new LoadingAutochartistResult(newsResult.Succeed, autochartists));
				});

			return fetchingPromise;
		}

		private void AddToCache(string symbolAlias, IEnumerable<IAutochartist> autochartists)
		{
			_autochartistsCacheByAsset[symbolAlias] = new AutochartistCacheItem(_localTimeService.LocalNow, autochartists.ToArray());
		}

		private bool GetFromCacheIfPossible(string symbolAlias, List<IAutochartist> result)
		{
			if (ExistsInCache(symbolAlias) == false)
			{
				return false;
			}

			result.AddRange(_autochartistsCacheByAsset[symbolAlias].Autochartists);
			return true;
		}

		private bool ExistsInCache(string symbolAlias)
		{
			if (_autochartistsCacheByAsset.ContainsKey(symbolAlias) == false)
			{
				return false;
			}

			// Expiry is decided by the cache item against the current local time; an expired entry
			// is removed, so the caller falls back to the loader.
			if (_autochartistsCacheByAsset[symbolAlias].IsExpired(_localTimeService.LocalNow))
			{
				_autochartistsCacheByAsset.Remove(symbolAlias);
				return false;
			}

			return true;
		}
	}
}
