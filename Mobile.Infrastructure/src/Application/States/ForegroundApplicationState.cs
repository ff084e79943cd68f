/*
 * Maps lifecycle events onto the shared application-state base: entering the foreground marks the
 * state active and entering the background marks it inactive, each with a log entry. The same
 * instance implements the foreground, active and general state interfaces.
 */
using System;
using Core.Tools.Application.Instrumentation.Log;

namespace Mobile.Infrastructure.Application.States
{
	public class ForegroundApplicationState : ApplicationStateBase, IForegroundApplicationState, IApplicationState, IActiveApplicationState, IDisposable
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ForegroundApplicationState));
        private readonly IApplicationLifecycleEventsSource _applicationLifecycleEventsSource;

		public ForegroundApplicationState(IApplicationLifecycleEventsSource applicationLifecycleEventsSource)
		{
            _applicationLifecycleEventsSource = applicationLifecycleEventsSource;
			_applicationLifecycleEventsSource.EnterForeground += ApplicationOnEnterForeground;
			_applicationLifecycleEventsSource.EnterBackground += ApplicationOnEnterBackground;
		}

		private void ApplicationOnEnterForeground()
		{
			_logger.Info("ForegroundApplicationState Activated");
			// Repeated foreground events are harmless because the base setter ignores unchanged
			// values.
			IsActive = true;
		}

		private void ApplicationOnEnterBackground()
		{
			_logger.Info("ForegroundApplicationState Deactivated");
			IsActive = false;
		}

		/// <summary>
		/// After disposal no further lifecycle events arrive, so IsActive stays at its last value.
		/// </summary>
		public void Dispose()
		{
            _applicationLifecycleEventsSource.EnterForeground -= ApplicationOnEnterForeground;
            _applicationLifecycleEventsSource.EnterBackground -= ApplicationOnEnterBackground;
        }
    }
}
