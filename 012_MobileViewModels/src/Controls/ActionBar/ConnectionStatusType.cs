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
		None,
		NoInternetConnection,
		ServerConnectionLost,
	}
}
