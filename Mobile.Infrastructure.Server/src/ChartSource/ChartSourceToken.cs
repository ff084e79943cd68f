/*
 * A handle that forwards every property, command and event subscription to one shared chart
 * source. Disposing it only asks the source to revoke this token, which is what starts the
 * repository's delayed unload. It is registered per dependency, so each resolution is a separate
 * handle.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Chart.ChartSource;
using Mobile.Domain.ChartFrames;

namespace Mobile.Infrastructure.Server.ChartSource
{
	[Export(typeof(IChartSourceToken), InstanceKind.InstancePerDependency)]
	public sealed class ChartSourceToken : IChartSourceToken
	{
		public ChartSourceToken(IChartSource chartSource)
		{
			_chartSource = chartSource;
		}

		public int Count => _chartSource.Count;
		public bool IsInitialLoaded => _chartSource.IsInitialLoaded;
		public bool IsLoading => _chartSource.IsLoading;
		public bool HasMoreHistory => _chartSource.HasMoreHistory;
		public ChartSourceErrorType? Error => _chartSource.Error;

		/// <summary>
		/// Handlers attach to the source itself, so they keep firing after this token is disposed
		/// unless they are removed explicitly.
		/// </summary>
		public event Action ErrorHandled
		{
			add => _chartSource.ErrorHandled += value;
			remove => _chartSource.ErrorHandled -= value;
		}

		public event Action InitialLoaded
		{
			add => _chartSource.InitialLoaded += value;
			remove => _chartSource.InitialLoaded -= value;
		}

		public event Action IsLoadingChanged
		{
			add => _chartSource.IsLoadingChanged += value;
			remove => _chartSource.IsLoadingChanged -= value;
		}

		public event Action<int> HistoryLoaded
		{
			add => _chartSource.HistoryLoaded += value;
			remove => _chartSource.HistoryLoaded -= value;
		}

		public event Action<int, bool> LiveDataUpdated
		{
			add => _chartSource.LiveDataUpdated += value;
			remove => _chartSource.LiveDataUpdated -= value;
		}

		public string SymbolName => _chartSource.SymbolName;

		public ChartFramePeriod FramePeriod => _chartSource.FramePeriod;

		public void LoadHistoryAsync()
		{
			_chartSource.LoadHistoryAsync();
		}

		public void InvokeCommand(IChartSourceCommand command)
		{
			_chartSource.InvokeCommand(command);
		}

		public void Dispose()
		{
			// The token passes itself so the source can tell which of its tokens is being
			// released.
			_chartSource.RevokeToken(this);
		}

		private readonly IChartSource _chartSource;
	}
}
