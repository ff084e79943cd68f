/*
 * Loads closing light deals for a date range by combining a file cache with server downloads. It
 * reads the cached proto deals and passes them, with the requested bounds, to the dates
 * calculator, which returns the ranges to fetch. Each range is downloaded in turn through the
 * chunk requester. The cached and downloaded deals are then merged by DealId, written back when
 * the count changed, and translated to domain deals. The file cache service is created on the
 * first LoadAsync call, and a failed chunk or translation yields an Error result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Protobuf.Server.Common;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Tasks;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Application;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Deals;
using Mobile.Domain.Trade.History;
using Mobile.Infrastructure.Server.Repositories.Caching;
using Mobile.Infrastructure.Server.Translators;

namespace Mobile.Infrastructure.Server.Repositories.Deals
{
	[Export(InstanceKind.SingleInstancePerApplication, typeof(IClosingLightDealItemSource))]
	public sealed class ClosingLightDealItemSource : ReadyStatusWrapper, IClosingLightDealItemSource
	{
		private readonly IClosingLightDealSplitRangeRequester _chunkRequester;
		private readonly IDealsCacheFolderPathService _dealsCacheFolderPathService;
		private readonly IFileCacheServiceFactory<ProtoLightClosingDeal> _fileCacheServiceFactory;
		private readonly Lazy<IFileCacheService<ProtoLightClosingDeal>> _fileCacheServiceLazy;
		private readonly IMergeWithCacheRequestDatesCalculator _mergeWithCacheRequestDatesCalculator;
		private readonly ILightDealTranslator _translator;

		public ClosingLightDealItemSource(IClosingLightDealSplitRangeRequester closingLightDealSplitRangeRequester,
			IFileCacheServiceFactory<ProtoLightClosingDeal> fileCacheServiceFactory,
			IDealsCacheFolderPathService dealsCacheFolderPathService,
			IMergeWithCacheRequestDatesCalculator mergeWithCacheRequestDatesCalculator, ILightDealTranslator translator)
			: base(closingLightDealSplitRangeRequester)
		{
			_chunkRequester = closingLightDealSplitRangeRequester;
			// Defers the cache folder lookup and the factory call until the first LoadAsync, and
			// creates the service only once for this instance.
			_fileCacheServiceLazy = new Lazy<IFileCacheService<ProtoLightClosingDeal>>(CreateFileCacheService);
			_dealsCacheFolderPathService = dealsCacheFolderPathService;
			_mergeWithCacheRequestDatesCalculator = mergeWithCacheRequestDatesCalculator;
			_fileCacheServiceFactory = fileCacheServiceFactory;
			_translator = translator;
		}

		private IFileCacheService<ProtoLightClosingDeal> CreateFileCacheService()
		{
			var fileCacheService = _fileCacheServiceFactory.Create(_dealsCacheFolderPathService.GetLightDealsCacheFolder());
			return fileCacheService;
		}

		public async Task<Result<IReadOnlyCollection<IClosingLightDeal>>> LoadAsync(DateTime requiredFrom,
			DateTime requiredTo,
			IPublicCancellationToken publicCancellationToken)
		{
			// Callers must be on the main thread; the assert checks this before any cache or
			// server work starts.
			ThreadAssert.IsMain();

			var fileCacheService = _fileCacheServiceLazy.Value;
			var cachedProtoDeals = await fileCacheService.LoadAsync(publicCancellationToken.SystemThreadingToken);
			DealsLogger.Log($"{cachedProtoDeals.Length} items are loaded from cache");
			if (cachedProtoDeals.Length > 0)
			{
				// The range is logged from the first and last cached items in stored order, so it
				// reflects the bounds only if the cache is kept sorted.
				DealsLogger.Log(
					$"Cached range is [{cachedProtoDeals.FirstOrDefault()?.GetCreationStamp().ToStringOrNullValue("<NULL>")} -> {cachedProtoDeals.LastOrDefault()?.GetCreationStamp().ToStringOrNullValue("<NULL>")}]");
			}

			// The calculator gets the cached deals along with the requested bounds and returns
			// (from, to) pairs; an empty result means nothing is downloaded.
			var requiredDates = _mergeWithCacheRequestDatesCalculator.GetRangesForRequests(requiredFrom, requiredTo,
				cachedProtoDeals).ToArray();
			DealsLogger.Log($"Calculated {requiredDates.Length} ranges to download from server");

			var downloadedProtoDeals = new List<ProtoLightClosingDeal>();

			// Ranges are awaited one after another, so requests never overlap and each range's
			// items are appended in range order.
			foreach (var (from, to) in requiredDates)
			{
				DealsLogger.Log($"Downloading range: [{from} -> {to}]");
				var chunkResult = await _chunkRequester.RequestItemsAsync(from, to, publicCancellationToken);
				if (chunkResult is Ok<IReadOnlyCollection<ProtoLightClosingDeal>> okResult)
				{
					DealsLogger.Log($"Downloaded {okResult.Value.Count}");
					downloadedProtoDeals.AddRange(okResult.Value);
				}
				else
				{
					// The first non-Ok chunk ends the load: chunks already downloaded are
					// discarded and the cache file is left unchanged.
					return new Error<IReadOnlyCollection<IClosingLightDeal>>();
				}
			}

			DealsLogger.Log($"Total number of downloaded items: {downloadedProtoDeals.Count}, will merge them into cache");

			// Cached deals go in first and downloaded ones after, so a downloaded deal replaces a
			// cached one with the same DealId. Example: cached ids {1, 2} and downloaded {2, 3}
			// give three entries, with id 2 taken from the server.
			var mergedDealsMap = new Dictionary<long, ProtoLightClosingDeal>();
			foreach (var deal in cachedProtoDeals.Concat(downloadedProtoDeals))
			{
				mergedDealsMap[deal.DealId] = deal;
			}

			var dealsToSave = mergedDealsMap.Values.ToArray();

			DealsLogger.Log($"Items in cache after merge: {dealsToSave.Length}");

			// The file is rewritten only when the merged count differs from the cached count.
			// Example: cached {1, 2} and downloaded {2} give 2 == 2, so the replaced deal 2 is not
			// saved.
			if (dealsToSave.Length != cachedProtoDeals.Length)
			{
				await fileCacheService.SaveAsync(dealsToSave, publicCancellationToken.SystemThreadingToken);
			}

			// The full merged set is translated, not just the requested range; a non-Ok
			// translation becomes an Error.
			var translatedDeals = await _translator.TranslateAsync(dealsToSave, publicCancellationToken);
			if (translatedDeals is Ok<IReadOnlyCollection<IClosingLightDeal>> translatedDealsOk)
			{
				return new Ok<IReadOnlyCollection<IClosingLightDeal>>(translatedDealsOk.Value);
			}

			return new Error<IReadOnlyCollection<IClosingLightDeal>>();
		}
	}
}
