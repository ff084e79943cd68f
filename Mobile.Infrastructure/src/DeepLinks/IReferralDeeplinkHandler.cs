/*
 * Handles a referral link given as a string, synchronously and with no result.
 */
namespace Mobile.Infrastructure.DeepLinks
{
	public interface IReferralDeeplinkHandler
	{
		void Handle(string link);
	}
}
