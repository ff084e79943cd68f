/*
 * Takes a hint string and sends a troubleshooting report if needed.
 */
namespace Mobile.Infrastructure.DeepLinks.SpecificPrefixDeepLinkParsers
{
	public interface ITrySendTroubleShootingReportService
	{
		void SendTroubleshootingIfNeeded(string hint);
	}
}
