/*
 * Main-thread timer that runs its underlying power-consuming timer only while the application is
 * active, yet keeps the caller's period across inactive spells. Start marks the timer as started
 * and records a reference time. Deactivated stops the underlying timer without clearing IsStarted.
 * Activated restarts it and uses the time since the last tick either to shorten the first interval
 * or to raise Tick at once. The underlying interval is therefore sometimes shorter than Interval,
 * and each real tick restores it.
 */
namespace Mobile.Infrastructure.Timers
{
    using System;
    using Core.Tools.Extensions;
    using Core.Tools.Implementation.Threading.Timers;
    using Core.Tools.Threading.Timers;
    using Core.Tools.Threading.Timers.PowerConsuming;
    using Mobile.Domain.Time;
    using Mobile.Domain.Timers;
    using Mobile.Infrastructure.Application;

    /// <summary>
    /// Actual active state timer instance.
    /// </summary>
    public class ActiveStateMainThreadTimer : IActiveStateMainThreadTimer
    {
        #region Instance Fields

        private readonly IActiveApplicationState _activeApplicationState;
        private readonly ILocalTimeService _localTimeService;
        private readonly IPowerConsumingMainThreadTimer _powerConsumingTimer;

        /// <summary>
        /// The caller's nominal period. The underlying timer may hold a shorter catch-up value.
        /// </summary>
        private TimeSpan _interval;
        /// <summary>
        /// Set on Start and on every underlying tick; OnActivated measures elapsed time from it.
        /// </summary>
        private DateTime _previousTickTime;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ActiveStateMainThreadTimer"/> class.
        /// </summary>
        /// <param name="mainThreadTimerFactory">Main thread timer factory,.</param>
        /// <param name="activeApplicationState">Mobile app active state service.</param>
        /// <param name="localTimeService">Local time service.</param>
        /// <param name="scheduleMode">Scheduling type.</param>
        public ActiveStateMainThreadTimer(
            IPowerConsumingMainThreadTimerFactory mainThreadTimerFactory,
            IActiveApplicationState activeApplicationState,
            ILocalTimeService localTimeService,
            ScheduleMode scheduleMode)
        {
            _activeApplicationState = activeApplicationState;
            _localTimeService = localTimeService;
            _powerConsumingTimer = mainThreadTimerFactory.Create(scheduleMode);
            _activeApplicationState.Activated += OnActivated;
            _activeApplicationState.Deactivated += OnDeactivated;
            _powerConsumingTimer.Tick += OnPowerConsumingTimerTick;
        }

        #endregion

        #region Properties

        private DateTime Now => _localTimeService.LocalUtcNow;

        #endregion

        #region IActiveStateMainThreadTimer Members

        /// <inheritdoc/>
        public TimeSpan Interval
        {
            get => _interval;
            set
            {
                _powerConsumingTimer.Interval = value;
                _interval = value;
            }
        }

        /// <inheritdoc/>
        public bool IsStarted { get; private set; }

        /// <inheritdoc/>
        public TimerPriority Priority
        {
            get => _powerConsumingTimer.Priority;
            set => _powerConsumingTimer.Priority = value;
        }

        /// <inheritdoc />
        public void Start()
        {
            _previousTickTime = Now;
            IsStarted = true;

            // If the application is inactive now, the underlying timer stays stopped until
            // OnActivated starts it.
            if (_activeApplicationState.IsActive)
            {
                _powerConsumingTimer.Start();
            }
        }

        /// <inheritdoc />
        public void Stop()
        {
            // Clearing IsStarted keeps a later activation from restarting the timer.
            IsStarted = false;
            _powerConsumingTimer.Stop();
        }

        /// <inheritdoc />
        public event Action Tick;

        #endregion

        #region Event Handlers

        private void OnDeactivated()
        {
            _powerConsumingTimer.Stop();
        }

        private void OnPowerConsumingTimerTick()
        {
            _previousTickTime = Now;
            // Restores the full period after a shortened catch-up interval.
            _powerConsumingTimer.Interval = Interval;
            Tick.Raise();
        }

        private void OnActivated()
        {
            if (!IsStarted)
            {
                return;
            }

            _powerConsumingTimer.Start();
            var timeFromPreviousTick = Now - _previousTickTime;

            // Guards against the clock moving backward, which would make the elapsed time
            // negative. Clamped to zero, the next tick comes after the full Interval.
            if (timeFromPreviousTick.TotalMilliseconds < 0)
            {
                timeFromPreviousTick = TimeSpan.Zero;
            }

            // Example: with Interval 10 s and the last tick 4 s ago, the underlying timer fires in
            // 6 s. Had 12 s passed, the code below restores 10 s and raises Tick immediately.
            if (timeFromPreviousTick < Interval)
            {
                _powerConsumingTimer.Interval = Interval - timeFromPreviousTick;
                return;
            }

            _powerConsumingTimer.Interval = Interval;
            Tick.Raise();
        }

        #endregion

        #region IDisposable Members

        /// <inheritdoc />
        public void Dispose()
        {
            // Stops first so the underlying timer is halted before it is unsubscribed and
            // disposed.
            if (IsStarted)
            {
                Stop();
            }

            _activeApplicationState.Activated -= OnActivated;
            _activeApplicationState.Deactivated -= OnDeactivated;
            _powerConsumingTimer.Tick -= OnPowerConsumingTimerTick;
            _powerConsumingTimer.Dispose();
        }

        #endregion
    }
}
