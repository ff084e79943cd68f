using System.Collections.Generic;

namespace Mobile.Infrastructure.DeepLinks
{
	public interface INotificationDeepLinkExtractor
	{
		/// <summary>
		/// Extracts deep link from notification data parameters.
		/// Usually this parameters are the same parameters that are sent to Firebase.
		/// </summary>
		/// <param name="parameters">usually these parameters can be set from FCM, AirPush or AWM</param>
		/// <returns>composed deeplink, that can be parsed in app</returns>
		string Extract(IDictionary<string, string> parameters);
	}
}
