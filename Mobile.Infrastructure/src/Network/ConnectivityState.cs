// ReSharper disable MemberCanBePrivate.Global

namespace Mobile.Infrastructure.Network {
	public sealed record ConnectionState(bool HasInternetAccess,
		System.Collections.Generic.IEnumerable<ConnectionProfile> ConnectionProfiles, ProtocolType ProtocolType);

	public static class ConnectionStateExtensions {
		/// <summary>
		/// Builds one line such as "HasInternetAccess: True, ConnectionProfiles: [Cellular],
		/// ProtocolType: Unset". The profile sequence is enumerated once, and each item is written
		/// with its ToString.
		/// </summary>
		public static string FormatForLog(this ConnectionState eventArgs) {
			return $"{nameof(eventArgs.HasInternetAccess)}: {eventArgs.HasInternetAccess}, "
				+ "ConnectionProfiles: [" + string.Join(", ", eventArgs.ConnectionProfiles) + "], "
				+ $"{nameof(eventArgs.ProtocolType)}: {eventArgs.ProtocolType}";
		}
	}
}
