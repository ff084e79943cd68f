/*
 * Sends a periodic HTTP GET activity ping for the logged-in user in Elronex broker builds. A
 * main-thread timer with a 30-second interval exists only while the app is active and the main
 * connection is ready. It is created from the constructor, from the app's Activated event and when
 * readiness turns true, and torn down when readiness turns false or on Dispose. Each tick skips
 * the request while the app is not active; otherwise it builds the URL from the user's email and
 * build data, and it logs, rather than throws, any failure.
 */
using Mobile.Infrastructure.Connection.Trade;
using Mobile.Infrastructure.Server.Connections;
using Mobile.Connection.Http;
using Mobile.Domain.Connection;
using Mobile.ViewModels.Apps.CopyApp.Copying;
using Mobile.ViewModels.Settings;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Implementation.Threading.Timers;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Mobile.Domain.Timers;

namespace Mobile.Infrastructure.Connection
{
    [Export(InstanceKind.SingleInstance, As = typeof(IElronexActivityPingService))]
    public sealed class ElronexActivityPingService : IElronexActivityPingService
    {
        /// <summary>
        /// Passed as the third format argument of the ping URL.
        /// </summary>
        public const string MobileParameter = "Mobile";

        public static readonly TimeSpan ActivityPingInterval = 30.Seconds();

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(typeof(ElronexActivityPingService).Name);
        private readonly Domain.Application.Configuration.IBuildConfiguration _buildConfiguration;
        private readonly IHttpGetRequestService _httpGetRequestService;
        private readonly ICIdMainConnectionStatusProvider _mainConnectionStatusProvider;
        private readonly IActiveStateMainThreadTimerFactory _timerFactory;

        private readonly Infrastructure.Application.States.IForegroundApplicationState _foregroundApplicationState;
        private IActiveStateMainThreadTimer _timer;

        public ElronexActivityPingService(
            IActiveStateMainThreadTimerFactory timerFactory, 
            Infrastructure.Application.States.IForegroundApplicationState foregroundApplicationState,
            Domain.Application.Configuration.IBuildConfiguration buildConfiguration, 
            IHttpGetRequestService httpGetRequestService,
            ICIdMainConnectionStatusProvider mainConnectionStatusProvider)
        {
            _timerFactory = timerFactory;
            _buildConfiguration = buildConfiguration;
            _foregroundApplicationState = foregroundApplicationState;
            _httpGetRequestService = httpGetRequestService;
            _mainConnectionStatusProvider = mainConnectionStatusProvider;
            // Only activation is watched; going to the background leaves the timer running, and
            // the tick skips itself instead.
            _foregroundApplicationState.Activated += CreateAndStartTimerIfNeeded;
            _mainConnectionStatusProvider.IsReadyChanged += MainConnectionStatusProviderOnIsReadyChanged;
            // Covers the case where all conditions already hold at construction, since no event
            // would fire for them.
            CreateAndStartTimerIfNeeded();
        }

        private void MainConnectionStatusProviderOnIsReadyChanged()
        {
            if (_mainConnectionStatusProvider.IsReady)
            {
                CreateAndStartTimerIfNeeded();
            }
            else
            {
                // Readiness lost means no logged-in user to ping for, so the timer is removed
                // rather than left to tick.
                StopAndDisposeTimerIfNeeded();
            }
        }

        /// <summary>
        /// A timer exists only for Elronex broker builds while the app is in the foreground and
        /// the main connection is ready. A non-null _timer stops repeated Activated or ready events
        /// from creating a second timer.
        /// </summary>
        private void CreateAndStartTimerIfNeeded()
        {
            if (_timer != null || !_buildConfiguration.IsElronexBroker || !_foregroundApplicationState.IsActive || !_mainConnectionStatusProvider.IsReady)
            {
                return;
            }

            _timer = _timerFactory.Create();
            _timer.Interval = ActivityPingInterval;
            _timer.Tick += TimerOnTick;
            _timer.Start();
        }

        /// <summary>
        /// This is async void, so the try/catch is what keeps a failed request from escaping into
        /// the timer callback; failures are logged at Info level.
        /// </summary>
        private async void TimerOnTick()
        {
            // Checked on every tick because deactivation never stops the timer.
            if (!_foregroundApplicationState.IsActive)
            {
                return;
            }

            try
            {
                // Anything thrown while reading the user or building the URL also lands in the
                // catch below.
                var email = _mainConnectionStatusProvider.LoggedInUser.NotNull().Email;
                // The configured URL is a format string: index 0 is the email, 1 the simplified
                // build name and 2 the Mobile constant; a bad format is caught below.
                var url = string.Format(_buildConfiguration.ElronexBrokerInfo.UserActivityPingUrl, email, _buildConfiguration.OriginalImmutableSimplifiedName, MobileParameter);
                // The request gets no cancellation tied to this service, so stopping the timer
                // does not cancel a request already sent.
                await _httpGetRequestService.Execute(url, TaskScheduler.Current, PublicCancellationToken.None);
            }
            catch (Exception e)
            {
                _logger.InfoException(e, "HTTP Activity Ping Get Request Failed");
            }
        }

        private void StopAndDisposeTimerIfNeeded()
        {
            if (_timer == null)
            {
                return;
            }

            // Unhooking Tick before Stop and Dispose, then clearing _timer, lets
            // CreateAndStartTimerIfNeeded build a fresh timer later.
            _timer.Tick -= TimerOnTick;
            _timer.Stop();
            _timer.Dispose();
            _timer = null;
        }

        public void Dispose()
        {
            StopAndDisposeTimerIfNeeded();
            _foregroundApplicationState.Activated -= CreateAndStartTimerIfNeeded;
            _mainConnectionStatusProvider.IsReadyChanged -= MainConnectionStatusProviderOnIsReadyChanged;
        }
    }
}
