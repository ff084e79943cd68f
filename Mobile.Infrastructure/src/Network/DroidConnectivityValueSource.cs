/*
 * Keeps the latest connectivity snapshot for main-thread consumers. The constructor, which must
 * run on the main thread, starts from a disconnected state with no profiles and subscribes to
 * connectivity changes and to the app becoming active. Each of these events re-reads the platform
 * connectivity, logs it and stores a new ConnectionState. It then posts Invalidate to the main
 * dispatcher at background priority, so listeners read Value after the store. Dispose removes both
 * subscriptions.
 */
using System;
using System.Linq;
using System.Threading;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.ValueSources;
using Mobile.Infrastructure.Application.States;

namespace Mobile.Infrastructure.Network {
	public sealed class DroidConnectivityValueSource : AbstractValueSource<ConnectionState>,
		IConnectivityMainThreadValueSource {

		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("DroidConnectivityValueSource");
		private readonly IConnectivity _connectivity;
		private readonly IForegroundApplicationState _foregroundApplicationState;
		private readonly IMainThreadDispatcher _mainThreadDispatcher;
		private ConnectionState _value;

		public DroidConnectivityValueSource(IConnectivity connectivity, IForegroundApplicationState foregroundApplicationState,
			IMainThreadDispatcher mainThreadDispatcher) : base(ThreadKind.Main) {
			ThreadAssert.IsMain();
			_value = new ConnectionState(false, Array.Empty<ConnectionProfile>(), ProtocolType.Unset);
			_connectivity = connectivity;
			_foregroundApplicationState = foregroundApplicationState;
			_mainThreadDispatcher = mainThreadDispatcher;
			_connectivity.ConnectivityChangedInUIThread += OnConnectivityChangedInUIThread;
			_foregroundApplicationState.Activated += OnForegroundApplicationStateActivated;

			// When the app is already active, the first real reading is queued on the dispatcher
			// rather than left to a later Activated event.
			if (_foregroundApplicationState.IsActive) {
				_mainThreadDispatcher.ExecuteAsync(OnForegroundApplicationStateActivated, DispatcherPriority.Background, CancellationToken.None);
			}
		}

		public override ConnectionState Value => _value;

		private void OnForegroundApplicationStateActivated() {
			UpdateValue();
		}

		private void OnConnectivityChangedInUIThread(ConnectionState args) {
			UpdateValue();
		}

		private void RaiseInvalidatedInMainThread() {
			_mainThreadDispatcher.ExecuteAsync(Invalidate, DispatcherPriority.Background, PublicCancellationToken.None);
		}

		private void UpdateValue() {
			// Profiles are copied with ToArray, so the stored value keeps its contents if the
			// source sequence changes later. ProtocolType is always Unset here.
			var state = new ConnectionState(_connectivity.HasInternetAccess, _connectivity.ConnectionProfiles.ToArray(),
				ProtocolType.Unset);
			_logger.Info("Calculated: [" + state.FormatForLog() + "]");
			_value = state;
			RaiseInvalidatedInMainThread();
		}

		public void Dispose() {
			_connectivity.ConnectivityChangedInUIThread -= OnConnectivityChangedInUIThread;
			_foregroundApplicationState.Activated -= OnForegroundApplicationStateActivated;
		}
	}
}
