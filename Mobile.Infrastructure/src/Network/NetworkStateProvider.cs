/*
 * Turns the connectivity value source into a coarse NetworkState plus a ProtocolType, and raises
 * Changed only when either differs from the stored pair. It recomputes on each Invalidated
 * notification and once in the constructor, which must run on the main thread. Dispose detaches
 * from the source.
 */
using System;
using System.Linq;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Network;

namespace Mobile.Infrastructure.Network {
	[Export(typeof(INetworkStateProvider))]
	public sealed class NetworkStateProvider : INetworkStateProvider {

		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("NetworkStateProvider");

		private readonly IConnectivityMainThreadValueSource _connectivityValueSource;

		public NetworkStateProvider(IConnectivityMainThreadValueSource connectivityValueSource) {
			ThreadAssert.IsMain();

			_connectivityValueSource = connectivityValueSource;
			_connectivityValueSource.Invalidated += OnConnectivityInvalidated;
			OnConnectivityInvalidated();
		}
		
		private ProtocolType ProtocolType { get; set; }
		public event Action Changed;

		public NetworkState NetworkState { get; private set; }

		private void OnConnectivityInvalidated() {
			var (newNetworkState, newProtocolType) = CalculateNetworkState(_connectivityValueSource.Value);
			// A duplicate invalidation, such as a second update with the same connectivity, ends
			// here without raising Changed.
			if (newNetworkState == NetworkState && ProtocolType == newProtocolType) {
				_logger.Info($"NetworkState is the same ({newNetworkState}). Skip it");
				return;
			}

			_logger.Info($"Change networkState to: {newNetworkState}");
			NetworkState = newNetworkState;
			ProtocolType = newProtocolType;
			_logger.Info("Raise Changed");
			Changed.Raise();
		}

		private static (NetworkState, ProtocolType ) CalculateNetworkState(ConnectionState state) {
			if (!state.HasInternetAccess) {
				return (NetworkState.Disconnected, ProtocolType.Unset);
			}
			// All returns true for an empty profile list, so internet access with no profiles
			// counts as cellular. A single non-cellular profile among cellular ones makes the
			// result WifiNetwork.
			if (state.ConnectionProfiles.All(profile => profile == ConnectionProfile.Cellular)) {
				return (NetworkState.CellularNetwork, state.ProtocolType);
			}
			return (NetworkState.WifiNetwork, state.ProtocolType);
		}

		public void Dispose() {
			_connectivityValueSource.Invalidated -= OnConnectivityInvalidated;
		}
	}
}
