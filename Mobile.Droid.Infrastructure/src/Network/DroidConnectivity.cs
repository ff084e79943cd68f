using System;
using System.Collections.Generic;
using System.Linq;
using Mobile.Infrastructure.Network;
using Xamarin.Essentials;
using ConnectionProfile = Mobile.Infrastructure.Network.ConnectionProfile;

namespace Mobile.Droid.Infrastructure.Network
{
  /// <summary>
  /// The device's connectivity as Xamarin.Essentials reports it; its change events come on the UI
  /// thread.
  /// </summary>
  public sealed class DroidConnectivity : IConnectivity
  {
    public DroidConnectivity()
    {
      Connectivity.ConnectivityChanged += OnConnectivityChanged;
    }

    public bool HasInternetAccess => Connectivity.NetworkAccess == Xamarin.Essentials.NetworkAccess.Internet;

    /// <summary>
    /// Both enums list the same profiles under the same values.
    /// </summary>
    public IEnumerable<ConnectionProfile> ConnectionProfiles => Connectivity.ConnectionProfiles.Select(profile => (ConnectionProfile)(int)profile);

    public event Action<ConnectionState> ConnectivityChangedInUIThread;

    private void OnConnectivityChanged(object sender, ConnectivityChangedEventArgs e)
    {
      ConnectivityChangedInUIThread?.Invoke(new ConnectionState(HasInternetAccess, ConnectionProfiles.ToArray(), ProtocolType.Unset));
    }

    public void Dispose()
    {
      Connectivity.ConnectivityChanged -= OnConnectivityChanged;
    }
  }
}
