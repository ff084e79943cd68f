/*
 * Periodically starts loading and applying GUI settings for every name in the unique broker names
 * repository. A timer waits FirstLoadDelay (20 s) once both the CId communicator and that
 * repository are ready, then reloads every UpdateInterval (10 min). A GUI settings update event
 * from the server triggers an immediate reload, and so does any readiness change after the first
 * tick. Each reload cancels the tokens of earlier rounds and hands one fresh token to all
 * per-broker calls, so a newer round supersedes older ones. The timer is stopped around each load
 * and restarted only while both dependencies are ready.
 */
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Repositories.BrokerNames;
using Mobile.Domain.Timers;
using System;
using System.Collections.Generic;

namespace Mobile.Infrastructure.Server.Connection.CId.GuiSettings
{
    [Export(InstanceKind.PerApplicationSinglton, typeof(ICrossBrokerGuiSettingsLoadingMonitor))]
    public sealed class CrossBrokerGuiSettingsLoadingMonitor : ICrossBrokerGuiSettingsLoadingMonitor, IIsReadyChangedListener, IDisposable
    {
        /// <summary>
        /// Used only until the first load; TryLoadGuiSettings then switches the interval to
        /// UpdateInterval for good. So a reconnect after the first load rearms the timer for 10
        /// minutes, but also loads at once through OnIsReadyChanged.
        /// </summary>
        public static readonly TimeSpan FirstLoadDelay = TimeSpan.FromSeconds(20);
        public static readonly TimeSpan UpdateInterval = TimeSpan.FromMinutes(10);
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("CrossBrokerGuiSettingsLoadingMonitor");
        private readonly ICIdCommunicator _cIdCommunicator;
        private readonly ICrossBrokerGuiSettingsApplyService _crossBrokerGuiSettingsApplyService;
        /// <summary>
        /// Tokens of rounds started and not yet superseded; each updateAll load and Dispose cancel
        /// and clear them.
        /// </summary>
        private readonly List<IPrivateCancellationToken> _loadingCancellationTokens;
        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;
        private readonly IActiveStateMainThreadTimer _timer;
        private readonly IUniqueBrokerNamesRepository _uniqueBrokerNamesRepository;
        /// <summary>
        /// Set by the first timer tick only; until then readiness changes just rearm the timer and
        /// load nothing, even if a server update event has already caused a load.
        /// </summary>
        private bool _isFirstLoadHappened;

        public CrossBrokerGuiSettingsLoadingMonitor(
            ICIdCommunicator cIdCommunicator,
            IUniqueBrokerNamesRepository uniqueBrokerNamesRepository,
            IActiveStateMainThreadTimerFactory activeStateMainThreadTimerFactory,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            ICrossBrokerGuiSettingsApplyService crossBrokerGuiSettingsApplyService)
        {
            _cIdCommunicator = cIdCommunicator;
            _uniqueBrokerNamesRepository = uniqueBrokerNamesRepository;
            _privateCancellationTokenFactory = privateCancellationTokenFactory;
            _crossBrokerGuiSettingsApplyService = crossBrokerGuiSettingsApplyService;
            _loadingCancellationTokens = new List<IPrivateCancellationToken>();
            _timer = activeStateMainThreadTimerFactory.Create(Core.Tools.Implementation.Threading.Timers.ScheduleMode.BeforeSleep);
            _timer.Interval = FirstLoadDelay;
            _timer.Tick += OnMainThreadTimerTick;
            _cIdCommunicator.RegisterCallback<Core.Protobuf.CId.Messages.ProtoCIDUpdateGuiSettingsEvent>(OnUpdateGuiSettingsEvent);
            _cIdCommunicator.IsReadyChangedEvent.AddListener(this, true);
            _uniqueBrokerNamesRepository.IsReadyChangedEvent.AddListener(this, true);
            StartTimerIfRequired();
        }

        private bool AreDependenciesReady
        {
            get { return _cIdCommunicator.IsReady && _uniqueBrokerNamesRepository.IsReady; }
        }

        #region IIsReadyChangedListener Members

        void IIsReadyChangedListener.OnIsReadyChanged(IReadyStatusProvider sender)
        {
            // Stopping first leaves the timer stopped when a dependency has just become not ready.
            _timer.Stop();
            StartTimerIfRequired();
            if (_isFirstLoadHappened)
            {
                // Also runs when a dependency has just turned not ready, but TryLoadGuiSettings
                // then returns at its readiness check.
                TryLoadGuiSettings(_uniqueBrokerNamesRepository.BrokerNames, true);
            }
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            _timer.Stop();
            _timer.Tick -= OnMainThreadTimerTick;
            _timer.Dispose();
            _loadingCancellationTokens.ForEach(t => t.TryCancel());
            _loadingCancellationTokens.Clear();
            _cIdCommunicator.UnregisterCallback<Core.Protobuf.CId.Messages.ProtoCIDUpdateGuiSettingsEvent>(OnUpdateGuiSettingsEvent);
            _cIdCommunicator.IsReadyChangedEvent.RemoveListener(this);
            _uniqueBrokerNamesRepository.IsReadyChangedEvent.RemoveListener(this);
        }

        #endregion

        private void OnUpdateGuiSettingsEvent(Core.Protobuf.CId.Messages.ProtoCIDUpdateGuiSettingsEvent arg1, string arg2)
        {
            // A server push loads at once; TryLoadGuiSettings rearms the stopped timer afterwards
            // with UpdateInterval.
            _timer.Stop();
            TryLoadGuiSettings(_uniqueBrokerNamesRepository.BrokerNames, true);
        }

        private void StartTimerIfRequired()
        {
            if (AreDependenciesReady)
            {
                _timer.Start();
            }
        }

        private void OnMainThreadTimerTick()
        {
            if (!_isFirstLoadHappened)
            {
                _isFirstLoadHappened = true;
            }
            // Stopped before loading; TryLoadGuiSettings restarts it only if both dependencies are
            // ready, otherwise it stays stopped until a readiness change.
            _timer.Stop();
            TryLoadGuiSettings(_uniqueBrokerNamesRepository.BrokerNames, true);
        }

        private void TryLoadGuiSettings(IReadOnlyCollection<string> brokerNames, bool updateAll)
        {
            // Returning here skips the interval change and restart, so the timer is left as the
            // caller set it.
            if (!AreDependenciesReady)
            {
                return;
            }
            if (updateAll)
            {
                // Every caller passes true, so earlier rounds are always cancelled first; with
                // false the new token would be added beside the older ones.
                _loadingCancellationTokens.ForEach(t => t.TryCancel());
                _loadingCancellationTokens.Clear();
            }
            // One token shared by all brokers of this round, so cancelling it stops the whole
            // round together.
            var aggregatedCancellationToken = _privateCancellationTokenFactory.Create();
            _loadingCancellationTokens.Add(aggregatedCancellationToken);
            // An empty broker list still creates a token and rearms the timer, so the check
            // repeats every UpdateInterval.
            if (brokerNames.IsEmpty())
            {
                _logger.Info("Broker names repository is empty. No GUI settings will be loaded");
            }
            else
            {
                foreach (var brokerName in brokerNames)
                {
                    // The call's result is not kept, so loads for all brokers are started one
                    // after another without this method waiting on them.
                    _crossBrokerGuiSettingsApplyService.LoadAndApplyGuiSettingsIfRequiredAsync(brokerName, aggregatedCancellationToken.PublicToken);
                }
            }
            _timer.Interval = UpdateInterval;
            StartTimerIfRequired();
        }
    }
}
