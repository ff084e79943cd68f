/*
 * Builds the Trading Central level view models for one chart panel on the main thread and
 * publishes them through Levels as a UI-thread collection. When the chart is full screen and the
 * targets option is on, it asks the repository for the short-term target of the symbol's Trading
 * Central alias, waits until that target is ready, and then builds the levels. A change to the
 * targets option or a replaced symbol rebuilds everything, in this order: cancel the pending
 * request, release the target, dispose the levels, request again. A settings update or a target
 * update rebuilds only the levels.
 */
using System;
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Context;
using Mobile.Domain.Extensions;
using Mobile.Domain.ReferenceCounter;
using Mobile.Domain.Symbols;
using Mobile.Domain.Trading.Signals;
using Mobile.Domain.Trading.Signals.Common;
using Mobile.Domain.Trading.Signals.TradingCentral;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Levels;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Levels.Factories;
using Mobile.ViewModels.Chart.Targets.Common.Settings;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Chart.Targets.TradingCentral
{
	[Export(InstanceKind.InstancePerDependency, "Chart", typeof(IMainThreadTradingCentralTargetViewModel))]
	public class MainThreadTradingCentralTargetViewModel : ViewModel, IMainThreadTradingCentralTargetViewModel
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("MainThreadTradingCentralTargetViewModel");
		private readonly IChartContext _chartContext;

		private readonly IThreadSafeContext<bool> _chartOptionContext;
		private readonly ITradingCentralLevelViewModelCollectionMasterFactory _levelViewModelCollectionFactory;
		private readonly IPanelContext _panelContext;
		private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;
		private readonly ITradingCentralTargetRepository _targetRepository;
		private readonly ITargetSettingsService _targetSettingsService;

		private IUIThreadCollection<ITradingCentralLevelWrapperViewModel> _levels;

		private IReadOnlyCollection<ITradingCentralLevelWrapperViewModel> _mobileLevelViewModels;

		private ITradingCentralTarget _target;
		private IPrivateCancellationToken _targetRequestCancellationToken;
		/// <summary>
		/// Handle returned by the repository; it is disposed when the target is dropped, and the
		/// target itself is read from its Value.
		/// </summary>
		private IRW<ITradingCentralTarget> _targetRw;

		public MainThreadTradingCentralTargetViewModel(
			IPanelContext panelContext,
			ITradingCentralTargetRepository targetRepository,
			ITradingCentralLevelViewModelCollectionMasterFactory levelViewModelCollectionFactory,
			IPrivateCancellationTokenFactory privateCancellationTokenFactory,
			ITargetSettingsService targetSettingsService)
		{
			_panelContext = panelContext;
			_targetRepository = targetRepository;
			_levelViewModelCollectionFactory = levelViewModelCollectionFactory;
			_privateCancellationTokenFactory = privateCancellationTokenFactory;
			_targetSettingsService = targetSettingsService;
			_chartContext = _panelContext.ChartContext;
			_chartOptionContext = _panelContext.ChartContext.ThreadSafeChartContext.ChartTargetsOptionContext;
			_mobileLevelViewModels = Array.Empty<ITradingCentralLevelWrapperViewModel>();

			_chartOptionContext.ChangedInMainThread += RecreateTarget;
			_chartContext.SymbolWrapper.MainThreadReplaced += RecreateTarget;
			_targetSettingsService.Updated += RecreateLevels;
			InitializeTarget();
		}

		private bool IsTargetEnabled
		{
			// With a smaller chart or the option off, no target is requested and Levels stays
			// null.
			get { return _chartContext.ChartSize == ChartSize.FullScreen && _chartOptionContext.MainThreadValue; }
		}

		public IUIThreadCollection<ITradingCentralLevelWrapperViewModel> Levels
		{
			get => _levels;
			private set
			{
				_levels = value;
				RaisePropertyChanged(nameof(Levels));
			}
		}

		/// <summary>
		/// The request is cancelled first, so an InitializeTarget still waiting on ReadyAsync stops
		/// instead of building levels for the old target.
		/// </summary>
		private void RecreateTarget()
		{
			DisposeRequestCancellationToken();
			UnsubscribeAndDisposeTarget();
			DisposeLevels();
			InitializeTarget();
		}

		private void RecreateLevels()
		{
			DisposeLevels();
			InitializeLevels();
		}

		/// <summary>
		/// Runs synchronously up to the await, so the constructor and RecreateTarget return while
		/// the target is still getting ready.
		/// </summary>
		private async void InitializeTarget()
		{
			var symbol = _chartContext.SymbolWrapper.MainThreadSymbol;

			_logger.Info($"{nameof(InitializeTarget)} IsTargetEnabled: {IsTargetEnabled}, symbolAlias: {symbol?.TradingCentralAlias}");

			if (!IsTargetEnabled || symbol == null)
				return;

			_targetRequestCancellationToken = _privateCancellationTokenFactory.Create();
			// A local copy lets the continuation find out whether RecreateTarget or Dispose
			// replaced or cleared the field during the wait.
			var requestCancellationToken = _targetRequestCancellationToken;
			_targetRw = _targetRepository.GetSingleTarget(symbol.TradingCentralAlias, TargetTerm.Short);
			_target = _targetRw.Value;

			try
			{
				// This subscription is made before the wait, so an update that arrives while
				// waiting also rebuilds the levels.
				_target.Updated += RecreateLevels;

				await _target.ReadyAsync(requestCancellationToken.PublicToken);

				// Stops a stale continuation: after RecreateTarget the field is null or holds a
				// newer token, so levels are not built for a released target.
				if (_targetRequestCancellationToken != requestCancellationToken)
					return;

				DisposeRequestCancellationToken();
				InitializeLevels();
			}
			catch (OperationCanceledException)
			{
			}
		}

		private void InitializeLevels()
		{
			// Without a target, Levels becomes an empty collection rather than null.
			if (_target != null)
				_mobileLevelViewModels = _levelViewModelCollectionFactory.Create(_panelContext, _target,
					_targetSettingsService.DisplayAllSupportResistances);
			else
				_mobileLevelViewModels = Array.Empty<ITradingCentralLevelWrapperViewModel>();

			Levels = _mobileLevelViewModels.AsUIThreadCollection();
		}

		private void DisposeLevels()
		{
			// Levels is nulled before its items and wrapper are disposed, so anything bound to it
			// lets go of the collection first.
			var currentLevels = Levels;
			Levels = null;
			_mobileLevelViewModels.DisposeAll();
			currentLevels?.Dispose();
		}

		private void UnsubscribeAndDisposeTarget()
		{
			if (_target != null)
			{
				_target.Updated -= RecreateLevels;
			}

			_targetRw?.Dispose();
			_targetRw = null;

			_target = null;
		}

		private void DisposeRequestCancellationToken()
		{
			var cancellationToken = _targetRequestCancellationToken;
			// The field is cleared before Cancel, so the token check in InitializeTarget sees a
			// mismatch even if the await resumes.
			_targetRequestCancellationToken = null;
			cancellationToken?.Cancel();
		}

		public void Dispose()
		{
			_chartOptionContext.ChangedInMainThread -= RecreateTarget;
			_chartContext.SymbolWrapper.MainThreadReplaced -= RecreateTarget;
			_targetSettingsService.Updated -= RecreateLevels;
			DisposeRequestCancellationToken();
			UnsubscribeAndDisposeTarget();
			DisposeLevels();
		}
	}
}
