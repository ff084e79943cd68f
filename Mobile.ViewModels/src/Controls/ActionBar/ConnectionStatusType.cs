namespace Mobile.ViewModels.Controls.ActionBar
{
	/// <summary>
	/// Implicit values 0 to 2; Connected is the default.
	/// </summary>
	public enum ConnectionStatusType
	{
		Connected,
		Connecting,
		WaitingForNetwork,
		// The names the connection status value source sets, for the same three states.
		None = Connected,
		NoInternetConnection = WaitingForNetwork,
		ServerConnectionLost = Connecting,
	}
}
