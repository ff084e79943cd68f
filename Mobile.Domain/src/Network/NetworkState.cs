namespace Mobile.Domain.Network
{
    /// <summary>
    /// Disconnected is declared first, so it is the enum's default value, 0.
    /// </summary>
    public enum NetworkState
    {
        /// <summary>
        ///     All connections are considered offline
        /// </summary>
        Disconnected,
        /// <summary>
        ///     WiFi connectivity is available
        /// </summary>
        ConnectedWifi,
        /// <summary>
        ///     Cellular data connection is available
        /// </summary>
        ConnectedData,
        None,
        WifiNetwork = ConnectedWifi,
        CellularNetwork = ConnectedData,
        Unavailable = Disconnected,
    }
}
