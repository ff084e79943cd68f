/*
 * Tracks a fifteen-seconds-in-app event after a login made while the app is in the foreground. On
 * such a login the handler attaches to a throttled event with a fifteen-second interval and asks
 * it to raise. When it raises, the work is dispatched to the main thread, where TrackIfReady
 * checks the connection state. If the connection is not ready, the handler stays attached and
 * nothing is tracked yet; once it is ready, the handler detaches and the event is tracked. Going
 * to the background detaches the handler, so a pending raise does nothing.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Core.Tools.Threading.Timers;
using Mobile.Domain.Analytic;
using Mobile.Domain.Analytic.Events;
using Mobile.Domain.Connection;
using Mobile.Domain.Extensions;
using Mobile.Domain.Timers;
using Mobile.Infrastructure.Application.States;

namespace Mobile.Infrastructure.Analytic.Monitors.Time
{
    [Export(typeof(IFifteenSecondsInAppAnalyticMonitor))]
    public class MobileFifteenSecondsInAppAnalyticMonitor : IFifteenSecondsInAppAnalyticMonitor
    {
        private readonly TimeSpan _fifteenSeconds = 15.Seconds();
        private readonly IAnalyticService _analyticService;
        private readonly ICIdMainConnectionStatusProvider _connectionStatusProvider;
        private readonly IEventWithThrottling _deferCall;
        private readonly IForegroundApplicationState _foregroundApplicationState;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;

        public MobileFifteenSecondsInAppAnalyticMonitor(IAnalyticService analyticService,
            ICIdMainConnectionStatusProvider connectionStatusProvider,
            IForegroundApplicationState foregroundApplicationState,
            IEventWithThrottlingFactory deferCallFactory,
            IMainThreadDispatcher mainThreadDispatcher)
        {
            _mainThreadDispatcher = mainThreadDispatcher;
            _analyticService = analyticService;
            _connectionStatusProvider = connectionStatusProvider;
            _foregroundApplicationState = foregroundApplicationState;

            // Created once and shared by all logins; each login attaches the handler again instead
            // of creating a new timer.
            _deferCall = deferCallFactory.Create(_fifteenSeconds, false, TimerPriority.Standard);

            _connectionStatusProvider.LoggedIn += OnLoggedIn;
            _foregroundApplicationState.Deactivated += OnForegroundStateDeactivated;
        }

        private void OnForegroundStateDeactivated()
        {
            _deferCall.Raised -= OnDeferCalled;
        }

        private void OnLoggedIn(CIdLoggedInEventArgs _)
        {
            // A login while in the background starts nothing, and no later activation starts it,
            // because only LoggedIn attaches the handler.
            if (!_foregroundApplicationState.IsActive)
                return;

            _deferCall.Raised += OnDeferCalled;
            _deferCall.RaiseIfNeeded();
        }

        /// <summary>
        /// The throttling timer ticks on the UI thread; the connection state and the tracked
        /// event's properties are read on the main thread.
        /// </summary>
        private void OnDeferCalled()
        {
            _mainThreadDispatcher.ExecuteAsync(TrackIfReady, PublicCancellationToken.None);
        }

        private void TrackIfReady()
        {
            if (_connectionStatusProvider.IsNotReady())
                return;

            // Detaching before tracking means later raises of the throttled event no longer reach
            // this handler once the event is sent.
            _deferCall.Raised -= OnDeferCalled;
            _analyticService.Track(new FifteenSecondsInAppAnalyticEvent());
        }

        public void Dispose()
        {
            _connectionStatusProvider.LoggedIn -= OnLoggedIn;
            _foregroundApplicationState.Deactivated -= OnForegroundStateDeactivated;
            // The throttled event is disposed only here; the deactivation handler just detaches
            // from it.
            _deferCall.Dispose();
        }
    }
}
