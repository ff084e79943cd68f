/*
 * String constants: three value labels ending in colon and space, a start and end marker pair for
 * serialized GuiSettings, and a deep-link token.
 */
namespace Mobile.Infrastructure.Instrumentation
{
	public static class UITestsStrings
	{
		public const string BytesSent = "Bytes Sent: ";

		public const string BytesReceived = "Bytes Received: ";

		public const string TotalMbUsed = "Total MB used: ";

		public const string GuiSettingsStart = "Serialized GuiSettings:";
		public const string GuiSettingsEnd = ":Serialized GuiSettings End";

		public const string UITestsStartedDeepLink = "uitestsstarted";
	}
}
