/*
 * Adds parameters to a URL: a one-time auth token and the theme with an optional trader login, or
 * any name-value pairs, with one variant that leaves the URL untrimmed.
 */
namespace Mobile.ViewModels.Services.Navigation
{
	public interface IAddParametersToUrlServiceIfNeeded
	{
		string AddAuthTokenAndThemeParameters(string url, string oneTimeAuthToken, long? traderLogin = null);
		string AddParameters(string url, params (string name, string value)[] additionalParameters);
		string AddParametersWithoutTrimmingUrl(string url, params (string name, string value)[] additionalParameters);
	}
}
