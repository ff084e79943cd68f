/*
 * Listens to the tutorial state machine and to the current-step value source and sends analytics
 * events: shown, started, step passed, postponed and finished. Both handlers are hooked up in the
 * constructor and unhooked in Dispose, which also cancels the shared private token used by the
 * account and KYC lookups. A persisted flag keeps the shown event from being sent twice. The flag
 * is set once that event is tracked and is cleared when the tutorial enters the not-now state.
 */
using Mobile.Domain.Analytic;
using Mobile.Domain.Analytic.Events.Tutorial;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.Persistence;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.Domain.ValueSources;

using System;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Threading;

namespace Mobile.Infrastructure.Tutorial.Daemons.Analytic
{
	[Export(InstanceKind.Singleton, typeof(ITutorialAnalyticDaemon))]
	public class TutorialAnalyticDaemon : ITutorialAnalyticDaemon, IDisposable
	{
		private readonly IAnalyticService _analyticService;
		private readonly IKycStatusAnalyticStringProvider _kycStatusAnalyticStringProvider;
		private readonly ILiveAccountAnalyticStringProvider _liveAccountAnalyticStringProvider;
		private readonly IPrivateCancellationToken _privateCancellationToken;
		private readonly IEagerValueSource<ITutorialState> _tutorialCurrentStepValueSource;
		private readonly ITutorialPersistenceService _tutorialPersistenceService;
		private readonly ITutorialStateMachine _tutorialStateMachine;

		public TutorialAnalyticDaemon(
			IAnalyticService analyticService,
			ITutorialCurrentStepValueSource tutorialCurrentStepValueSource,
			ITutorialPersistenceService tutorialPersistenceService,
			ITutorialStateMachine tutorialStateMachine,
			IKycStatusAnalyticStringProvider kycStatusAnalyticStringProvider,
			ILiveAccountAnalyticStringProvider liveAccountAnalyticStringProvider,
			IPrivateCancellationTokenFactory privateCancellationTokenFactory)
		{
			_analyticService = analyticService;
			_tutorialPersistenceService = tutorialPersistenceService;
			_tutorialStateMachine = tutorialStateMachine;
			_kycStatusAnalyticStringProvider = kycStatusAnalyticStringProvider;
			_liveAccountAnalyticStringProvider = liveAccountAnalyticStringProvider;
			// The eager wrapper is created here, is owned by this daemon, and is disposed in
			// Dispose after its handler has been removed.
			_tutorialCurrentStepValueSource = tutorialCurrentStepValueSource.AsEager();
			_tutorialCurrentStepValueSource.Invalidated += OnTutorialCurrentStepValueSourceInvalidated;
			_tutorialStateMachine.StateChanged += OnTutorialStateChanged;
			_privateCancellationToken = privateCancellationTokenFactory.Create();
		}

		/// <summary>
		/// The three blocks below are independent, so a single change can send a finished or
		/// postponed event, a step-passed event and a started event together.
		/// </summary>
		private async void OnTutorialStateChanged(ITutorialState previousState, ITutorialState newState)
		{
			switch (newState)
			{
				// A finished state that has no trade result sends no finished event.
				case IFinishedTutorialState _ when _tutorialPersistenceService.TradeResult != null:
					_analyticService.Track(new TutorialFinishedEvent(_tutorialPersistenceService.TradeResult, _tutorialPersistenceService.CountOfSteps));
					break;
				case INotNowTutorialState _:
					// Clearing the flag lets the shown event be sent again the next time the start
					// step becomes current.
					_tutorialPersistenceService.TutorialShownEventSent = false;
					break;
				case IEnjoyTradingExperienceTutorialState _:
					_analyticService.Track(new TutorialPostponedEvent());
					break;
			}

			// States without an Id, the start state and the postponement state send no step-passed
			// event.
			if (newState.Id != null
				&& !(newState is IStartTutorialState)
				&& !(newState is IEnjoyTradingExperienceTutorialState))
			{
				_analyticService.Track(new TutorialStepPassedEvent(newState.Id,
					_tutorialPersistenceService.ProgressBarValue));
			}

			// Leaving the start state counts as starting the tutorial, except when the move is
			// into the postponement state.
			if (previousState is IStartTutorialState && !(newState is IEnjoyTradingExperienceTutorialState))
			{
				try
				{
					// The live-account and KYC strings are fetched one after the other using the
					// daemon's token, so cancelling it in Dispose reaches these calls.
					var liveAccount = await _liveAccountAnalyticStringProvider.Get(_privateCancellationToken.PublicToken);
					var kycStatus = await _kycStatusAnalyticStringProvider.Get(_privateCancellationToken.PublicToken);
					_analyticService.Track(new TutorialStartedEvent(kycStatus, liveAccount));
				}
				catch (Exception)
				{
					// A lookup that fails or is cancelled sends no started event.
				}
			}
		}

		private void OnTutorialCurrentStepValueSourceInvalidated()
		{
			// Only the start step triggers the shown event, and only while the persisted flag
			// shows that the event has not yet been sent.
			if (!(_tutorialCurrentStepValueSource.Value is IStartTutorialState)
				|| _tutorialPersistenceService.TutorialShownEventSent)
				return;

			SendTutorialShownEvent();
		}

		private async void SendTutorialShownEvent()
		{
			try
			{
				var liveAccount = await _liveAccountAnalyticStringProvider.Get(_privateCancellationToken.PublicToken);
				var kycStatus = await _kycStatusAnalyticStringProvider.Get(_privateCancellationToken.PublicToken);
				var tutorialShownEvent = new TutorialShownEvent(_tutorialPersistenceService.ShownFrom, kycStatus,
					liveAccount);
				_analyticService.Track(tutorialShownEvent);
				// The flag is set only after Track succeeds. If a lookup throws, the flag stays
				// false and a later invalidation tries again.
				_tutorialPersistenceService.TutorialShownEventSent = true;
			}
			catch (Exception)
			{
			}
		}

		public void Dispose()
		{
			_tutorialStateMachine.StateChanged -= OnTutorialStateChanged;
			_tutorialCurrentStepValueSource.Invalidated -= OnTutorialCurrentStepValueSourceInvalidated;
			// Cancelling the private token signals any lookup still being awaited in the handlers,
			// and whatever that lookup throws is caught there.
			_privateCancellationToken.Cancel();
			_tutorialCurrentStepValueSource.Dispose();
		}
	}
}
