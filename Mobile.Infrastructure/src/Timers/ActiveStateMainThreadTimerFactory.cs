/*
 * Creates a new ActiveStateMainThreadTimer on each call and hands every timer the same
 * power-consuming timer factory, active-state service and local time service this factory
 * received. Each created timer builds its own underlying timer and subscribes to activation
 * events, so the caller owns it and must dispose it.
 */
namespace Mobile.Infrastructure.Timers
{
    using Core.Container.Attributes;
    using Core.Tools.Implementation.Threading.Timers;
    using Core.Tools.Threading.Timers.PowerConsuming;
    using Mobile.Domain.Time;
    using Mobile.Domain.Timers;
    using Mobile.Infrastructure.Application;

    /// <summary>
    /// Factory to create active state timers.
    /// </summary>
    [Export(InstanceKind.Request, typeof(IActiveStateMainThreadTimerFactory))]
    public class ActiveStateMainThreadTimerFactory : IActiveStateMainThreadTimerFactory
    {
        #region Instance Fields

        /// <summary>
        /// Shared by all created timers; each one subscribes its own Activated and Deactivated
        /// handlers to it.
        /// </summary>
        private readonly IActiveApplicationState _activeApplicationState;
        private readonly ILocalTimeService _localTimeService;

        /// <summary>
        /// Passed to every created timer, which calls Create with the chosen schedule mode to build
        /// its underlying timer.
        /// </summary>
        private readonly IPowerConsumingMainThreadTimerFactory _powerConsumingMainThreadTimerFactory;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ActiveStateMainThreadTimerFactory"/> class.
        /// </summary>
        /// <param name="powerConsumingMainThreadTimerFactory">Power consuming main thread timer factory.</param>
        /// <param name="activeApplicationState">Mobile app active state service.</param>
        /// <param name="localTimeService">Local time service.</param>
        public ActiveStateMainThreadTimerFactory(
            IPowerConsumingMainThreadTimerFactory powerConsumingMainThreadTimerFactory,
            IActiveApplicationState activeApplicationState,
            ILocalTimeService localTimeService)
        {
            _powerConsumingMainThreadTimerFactory = powerConsumingMainThreadTimerFactory;
            _activeApplicationState = activeApplicationState;
            _localTimeService = localTimeService;
        }

        #endregion

        #region IActiveStateMainThreadTimerFactory Members

        /// <inheritdoc/>
        public IActiveStateMainThreadTimer Create(ScheduleMode scheduleMode = ScheduleMode.NormalPriority)
        {
            // Without an argument the mode is NormalPriority. Nothing is cached, so two calls
            // return two independent timers.
            return new ActiveStateMainThreadTimer(
                _powerConsumingMainThreadTimerFactory,
                _activeApplicationState,
                _localTimeService,
                scheduleMode);
        }

        #endregion
    }
}
