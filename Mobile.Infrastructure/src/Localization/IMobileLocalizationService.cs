/*
 * Applies the current culture settings to all threads in a single call.
 */
namespace Mobile.Infrastructure.Localization
{
	public interface IMobileLocalizationService
	{
		void ApplyCultureSettingsToAllThreads();
	}
}
