/*
 * Keeps one chart source per symbol name and frame period, creating it on the first token request.
 * Live quotes from the live data provider fan out to every source of the quoted symbol that
 * implements ILiveQuoteListener. When a source reports revoked tokens, it is handed to the unload
 * scheduler. On the scheduler's UnloadAttempt, the source is removed and disposed only if it still
 * has no active tokens, so a token taken during the delay keeps it alive. Enumeration works on
 * snapshots, so handlers may add or remove sources while a loop is running.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.Chart.ChartSource;
using Mobile.Domain.ChartFrames;
using Mobile.Domain.ChartSource;

namespace Mobile.Infrastructure.Server.ChartSource
{
	[Export(typeof(IChartSourceRepository))]
	public sealed class ChartSourceRepository : IChartSourceRepository
	{
		public ChartSourceRepository(IChartSourceFactory chartSourceFactory,
			IChartSourceLiveDataProvider chartSourceLiveDataProvider,
			IFactory<IChartSourceUnloadScheduler> unloadSchedulerFactory)
		{
			_chartSourceFactory = chartSourceFactory;
			_chartSourceLiveDataProvider = chartSourceLiveDataProvider;
			_unloadScheduler = unloadSchedulerFactory.Create();

			_chartSourceLiveDataProvider.LiveQuoteReceived += OnLiveDataReceived;
			_unloadScheduler.UnloadAttempt += OnUnloadAttempt;
		}

		public IChartSourceToken CreateToken(string symbolName, ChartFramePeriod framePeriod)
		{
			// Each call returns a new token on the shared source; callers dispose the token to
			// release it.
			return GetSource(symbolName, framePeriod).CreateToken();
		}

		private void OnLiveDataReceived(string symbolName, ChartQuote liveQuote)
		{
			// Sources that do not implement ILiveQuoteListener are skipped, and a symbol with no
			// sources yields nothing.
			var chartSources = EnumerateChartSources(symbolName).OfType<ILiveQuoteListener>();

			foreach (var chartSource in chartSources)
			{
				chartSource.HandleLiveQuote(liveQuote);
			}
		}

		private IChartSource GetSource(string symbolName, ChartFramePeriod framePeriod)
		{
			// When the symbol lookup fails, the out variable is left null, which the next check
			// relies on. When the symbol exists but the period does not, the existing inner
			// dictionary is reused.
			if (_chartSources.TryGetValue(symbolName, out var symbolChartSources) &&
			    symbolChartSources.TryGetValue(framePeriod, out var chartSource))
			{
				return chartSource;
			}

			if (symbolChartSources == null)
			{
				symbolChartSources = new Dictionary<ChartFramePeriod, IChartSource>();
				_chartSources[symbolName] = symbolChartSources;
			}

			chartSource = _chartSourceFactory.Create(symbolName, framePeriod);
			// Initialize runs before the source is stored, so if it throws, no entry for this
			// period is cached.
			chartSource.Initialize();

			symbolChartSources[framePeriod] = chartSource;

			// This subscription is the only path into unloading; UnloadInternal and Dispose remove
			// it again.
			chartSource.TokensRevoked += OnTokenRevoked;

			_logger.Info($"Chart source created ({symbolName}, {framePeriod.ToNameForLogs()})");

			return chartSource;
		}

		private void OnTokenRevoked(IChartSource chartSource)
		{ 
			_unloadScheduler.ScheduleUnload(chartSource);
		}

		private void OnUnloadAttempt(IChartSource chartSource)
		{
			// A token created between revocation and this attempt keeps the source, and its later
			// revocation schedules another attempt.
			if (!chartSource.HasActiveTokens)
			{
				UnloadInternal(chartSource);
			}
		}

		private void UnloadInternal(IChartSource chartSource)
		{
			if (_chartSources.TryGetValue(chartSource.SymbolName, out var symbolChartSources))
			{
				// Only the period entry is removed; the symbol's inner dictionary stays even when
				// it becomes empty.
				symbolChartSources.Remove(chartSource.FramePeriod);
			}

			chartSource.TokensRevoked -= OnTokenRevoked;
			chartSource.Dispose();

			_logger.Info($"Chart source destroyed ({chartSource.SymbolName}, {chartSource.FramePeriod.ToNameForLogs()})");
		}

		private IEnumerable<IChartSource> EnumerateChartSources()
		{
			var symbolNames = _chartSources.Keys.ToArray(); //ToArray() cache to avoid IteratorAndModificationChecker.isRun exception
			foreach (var symbolName in symbolNames)
			{
				foreach (var chartSourceInValues in EnumerateChartSources(symbolName))
				{
					yield return chartSourceInValues;
				}
			}
		}

		private IEnumerable<IChartSource> EnumerateChartSources(string symbolName)
		{
			if (!_chartSources.TryGetValue(symbolName, out var symbolChartSources))
			{
				yield break;
			}

			// The copy lets callers create or unload sources while this iterator is suspended at
			// yield without invalidating the enumerator.
			var symbolChartSourcesCache = symbolChartSources.ToDictionary(pair => pair.Key, pair => pair.Value);

			foreach (var (key, chartSource) in symbolChartSourcesCache)
			{
				// Entries removed since the copy was taken, or replaced by a new source for the
				// same period, are not yielded. For example, if handling the first source unloads
				// the second, the second is skipped.
				if (symbolChartSources.TryGetValue(key, out var chartSourceInValues) && ReferenceEquals(chartSourceInValues, chartSource))
				{
					yield return chartSourceInValues;
				}
			}
		}

		public void Dispose()
		{
			_chartSourceLiveDataProvider.LiveQuoteReceived -= OnLiveDataReceived;
			_unloadScheduler.UnloadAttempt -= OnUnloadAttempt;

			// Handlers are detached first, so no live quote or unload attempt reaches sources
			// while they are disposed. Sources are disposed here regardless of active tokens.
			foreach (var source in EnumerateChartSources())
			{
				source.TokensRevoked -= OnTokenRevoked;
				source.Dispose();
			}

			_unloadScheduler.Dispose();
		}

		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("ChartSourceRepository");

		private readonly IChartSourceFactory _chartSourceFactory;
		private readonly IChartSourceLiveDataProvider _chartSourceLiveDataProvider;
		/// <summary>
		/// Symbol names are compared with OrdinalIgnoreCase, so names that differ only in letter
		/// case share one set of sources.
		/// </summary>
		private readonly Dictionary<string, Dictionary<ChartFramePeriod, IChartSource>> _chartSources = new Dictionary<string, Dictionary<ChartFramePeriod, IChartSource>>(StringComparer.OrdinalIgnoreCase);
		private readonly IChartSourceUnloadScheduler _unloadScheduler;
	}
}
