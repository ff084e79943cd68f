/*
 * Logs a debug message for each action the main-thread dispatcher starts while the application is
 * not active, naming the action's target. It hooks the dispatcher's Started event in the
 * constructor and unhooks it in Dispose, so it keeps reporting until it is disposed.
 */
namespace Mobile.Infrastructure.Threading
{
    using System;
    using Core.Tools.Application.Instrumentation.Log;
    using Core.Tools.Threading;
    using Mobile.Infrastructure.Application;
    using Mobile.ViewModels.Instrumentation.Threading;

    /// <summary>
    /// Monitors background activity.
    /// </summary>
    public class MobileThreadDispatcherBackgroundActivityMonitor : IDisposable
    {
        #region Static and constant

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("MobileThreadDispatcherBackgroundActivityMonitor");

        #endregion

        #region Instance Fields

        private readonly IActiveApplicationState _activeApplicationState;
        private readonly IMobileMainThreadDispatcher _mainThreadDispatcher;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MobileThreadDispatcherBackgroundActivityMonitor"/> class.
        /// </summary>
        /// <param name="mainThreadDispatcher">Main thread dispatcher.</param>
        /// <param name="activeApplicationState">Mobile app active state service.</param>
        public MobileThreadDispatcherBackgroundActivityMonitor(
            IMobileMainThreadDispatcher mainThreadDispatcher,
            IActiveApplicationState activeApplicationState)
        {
            _mainThreadDispatcher = mainThreadDispatcher;
            _activeApplicationState = activeApplicationState;
            // Hooked to Started rather than Scheduled, so the handler runs as each action begins,
            // for both inline and posted runs.
            _mainThreadDispatcher.Started += OnActionScheduled;
        }

        #endregion

        #region Event Handlers

        private void OnActionScheduled(DispatcherPriority priority, Action action)
        {
            if (!_activeApplicationState.IsActive)
            {
                // action.Target is the delegate's instance, which is null for a static method.
                _logger.Debug($"Background activity in {nameof(IMobileMainThreadDispatcher)}, action target: {action.Target}");
            }
        }

        #endregion

        #region IDisposable Members

        /// <inheritdoc />
        public void Dispose()
        {
            _mainThreadDispatcher.Started -= OnActionScheduled;
        }

        #endregion
    }
}
