/*
 * Exposes a task that completes once the network state is anything other than Disconnected, and
 * re-evaluates it on every Changed event from INetworkStateProvider.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Mobile.Domain.Network;

namespace Mobile.Infrastructure.Network {
	[Export(typeof(INetworkStateBecomesConnectedProvider))]
	public class NetworkStateBecomesConnectedProvider : INetworkStateBecomesConnectedProvider {
		
		private readonly INetworkStateProvider _networkStateProvider;
		private TaskCompletionSource<object> _taskCompletionSource = new TaskCompletionSource<object>();
		
		public NetworkStateBecomesConnectedProvider(INetworkStateProvider networkStateProvider) {
			_networkStateProvider = networkStateProvider;
			_networkStateProvider.Changed += CompleteTaskIfConnected;
			//this one will check if network state changed while we've been initializing
			CompleteTaskIfConnected();
		}

		public Task BecomesConnected => _taskCompletionSource.Task;

		private void CompleteTaskIfConnected() {
			// Going disconnected swaps in a fresh pending source, so later reads of
			// BecomesConnected wait for the next connection. Repeated connected notifications do
			// no harm because TrySetResult ignores an already completed task.
			if (_networkStateProvider.NetworkState == NetworkState.Disconnected) {
				_taskCompletionSource = new TaskCompletionSource<object>();
			}
			else {
				_taskCompletionSource.TrySetResult(null);
			}
		}

		public void Dispose() {
			_networkStateProvider.Changed -= CompleteTaskIfConnected;
		}
	}
}
